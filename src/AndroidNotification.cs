using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Local notifications on Android. There is no Android device here: the scheduled notifications
/// are kept by id, each as an object under the scene root "AndroidNotification" named with what
/// it shows and when, so the host's show lists them; none is ever shown.
/// </summary>
public class AndroidNotification : INotification
{
    readonly Dictionary<int, GameObject> scheduled = new Dictionary<int, GameObject>();
    GameObject root;

    public void Register(int id, string name, string title, string content, DateTime triggerTime, bool repeat)
    {
        Unregister(id);
        if (root == null)
        {
            root = new GameObject("AndroidNotification");
            UnityEngine.Object.DontDestroyOnLoad(root);
        }
        GameObject kept = new GameObject(string.Format("{0}: {1} | {2} | {3} | {4:yyyy-MM-dd HH:mm}{5}", id, name, title, content, triggerTime, repeat ? " daily" : string.Empty));
        kept.transform.parent = root.transform;
        scheduled[id] = kept;
    }

    public void Unregister(int id)
    {
        GameObject kept;
        if (scheduled.TryGetValue(id, out kept))
        {
            UnityEngine.Object.DestroyImmediate(kept);
            scheduled.Remove(id);
        }
    }

    public void ClearAll()
    {
        foreach (int id in new List<int>(scheduled.Keys))
            Unregister(id);
    }

    public void Dispose()
    {
        ClearAll();
    }
}
