using System.Xml.Serialization;

/// <summary>
/// The gems one goods costs when the player lacks it (the no-goods price table's rows).
/// </summary>
public class NoGoodPrice
{
    /// <summary>
    /// The goods' table Index.
    /// </summary>
    [XmlAttribute("Index")]
    public int GoodIndex;
    [XmlAttribute("Gem")]
    public uint Gem;
}
