/// <summary>
/// Called with the pool of an asset once it is loaded (PoolManager.TryGetPoolObjct).
/// </summary>
public delegate void OnLoadPool(Pool pool);
