using UnityEngine;

/// <summary>
/// The copies of one loaded asset: GetObject gives a new copy of it.
/// </summary>
public class Pool
{
    public string name;
    readonly GameObject asset;

    public Pool(string name, GameObject asset)
    {
        this.name = name;
        this.asset = asset;
    }

    public GameObject GetObject()
    {
        GameObject obj = Object.Instantiate(asset);
        obj.name = name;
        return obj;
    }
}
