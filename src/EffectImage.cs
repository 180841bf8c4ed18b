using System.Xml.Serialization;

/// <summary>
/// A texture the equipment effects use, by name.
/// </summary>
[System.Serializable]
public class EffectImage
{
    [XmlAttribute("Str")]
    public string Str = string.Empty;
}
