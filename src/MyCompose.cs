using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One compose recipe: where the compose window lists it (UIType, UISubType), what it makes and
/// what it takes.
/// </summary>
[System.Serializable]
public class MyCompose
{
    [XmlAttribute("listid")]
    public int listid;
    [XmlAttribute("UIType")]
    public int UIType;
    [XmlAttribute("UISubType")]
    public int UISubType;
    [XmlAttribute("targetgoodsindex")]
    public int targetgoodsindex;
    [XmlAttribute("successodds")]
    public int successodds;
    [XmlAttribute("cost_type2")]
    public int cost_type2;
    [XmlAttribute("cost_value2")]
    public int cost_value2;
    [XmlElement("Material")]
    public List<ComposeMaterial> goods_materials = new List<ComposeMaterial>();
}
