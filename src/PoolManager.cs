using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// PoolManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class PoolManager : UnitySingleton<PoolManager>
{
    readonly Dictionary<string, Pool> pools = new Dictionary<string, Pool>();

    /// <summary>
    /// Hands the pool of the asset of that kind and name to onLoad, loading the asset the first
    /// time it is asked for (from the folder of its kind; the engine gives a placeholder for an
    /// asset the data does not hold). bShowInUI is passed by the windows that show the asset in
    /// the interface; the pool is the same for them.
    /// </summary>
    public void TryGetPoolObjct(string name, AssetType type, OnLoadPool onLoad, bool bShowInUI = false)
    {
        Pool pool;
        if (!pools.TryGetValue(name, out pool))
        {
            GameObject asset = Resources.Load<GameObject>(type.ToString() + "/" + name);
            if (asset == null)
            {
                if (LOG.LogError)
                    Debug.LogError("no asset " + type + "/" + name);
                return;
            }
            pool = new Pool(name, asset);
            pools[name] = pool;
        }
        if (onLoad != null)
            onLoad(pool);
    }

    /// <summary>
    /// Takes back a copy that the pool of that name gave. The pools keep no spare copies, so the
    /// copy is destroyed.
    /// </summary>
    public void BackPool(string name, GameObject obj)
    {
        if (obj != null)
            Destroy(obj);
    }
}
