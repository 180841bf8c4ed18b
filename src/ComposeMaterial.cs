using System.Xml.Serialization;

/// <summary>
/// One material of a compose recipe; rawMaterial 1 marks the material the recipe is found by.
/// </summary>
[System.Serializable]
public class ComposeMaterial
{
    [XmlAttribute("goodsindex")]
    public int goodsindex;
    [XmlAttribute("goodsname")]
    public string goodsname = string.Empty;
    [XmlAttribute("goodsnum")]
    public int goodsnum;
    [XmlAttribute("rawMaterial")]
    public int rawMaterial;
}
