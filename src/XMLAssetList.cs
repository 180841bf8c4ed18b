using System.Collections.Generic;

/// <summary>
/// The update list: every resource file with its version.
/// </summary>
public class XMLAssetList
{
    public List<MyAsset> AssetList = new List<MyAsset>();

    MyAsset Find(string name)
    {
        for (int i = 0; i < AssetList.Count; i++)
        {
            if (AssetList[i].Name == name)
                return AssetList[i];
        }
        return null;
    }

    /// <summary>
    /// The version of the named file, 0 when the list does not hold it.
    /// </summary>
    public int GetVersionByName(string name)
    {
        MyAsset asset = Find(name);
        return asset == null ? 0 : asset.Version;
    }

    public void AddVersion(string name, int version)
    {
        MyAsset asset = Find(name);
        if (asset == null)
            AssetList.Add(new MyAsset(version, name, 0));
        else
            asset.Version = version;
    }

    /// <summary>
    /// Takes the asset when the list lacks it or holds an older version of it.
    /// </summary>
    public bool TryAddAsset(MyAsset asset)
    {
        MyAsset own = Find(asset.Name);
        if (own == null)
        {
            AssetList.Add(new MyAsset(asset.Version, asset.Name, asset.FileBytes));
            return true;
        }
        if (asset.Version > own.Version)
        {
            own.Version = asset.Version;
            return true;
        }
        return false;
    }
}
