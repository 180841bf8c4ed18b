using UnityEngine;

/// <summary>
/// One component of each manager type: Instance returns the live one, finding it in the scene or
/// creating it on its own object the first time it is asked for.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Find();
                if (_instance == null)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    _instance = obj.AddComponent<T>();
                }
            }
            return _instance;
        }
    }

    private static T Find()
    {
        foreach (GameObject root in Engine.Roots)
        {
            T[] found = root.GetComponentsInChildren<T>(true);
            if (found.Length > 0)
                return found[0];
        }
        return null;
    }
}
