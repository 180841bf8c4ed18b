using System.Xml.Serialization;

/// <summary>
/// One file of the update list: its name (its path under the resource folder), version and size.
/// A file is required (mustDownMe 1) unless the list says otherwise.
/// </summary>
public class MyAsset
{
    [XmlAttribute]
    public string Name;
    [XmlAttribute]
    public int Version;
    [XmlAttribute]
    public uint FileBytes;
    [XmlAttribute]
    public int mustDownMe = 1;

    public string Path
    {
        get { return Name; }
    }

    public MyAsset()
    {
    }

    public MyAsset(int version, string name, uint fileBytes)
    {
        Version = version;
        Name = name;
        FileBytes = fileBytes;
    }
}
