using System.Xml.Serialization;

/// <summary>
/// The teleport setting (DataManager.transferInfo): StreamingAssets/TransferInfo.xml.
/// </summary>
[XmlRoot("TransferInfo")]
public class TransferInfo
{
    /// <summary>
    /// The goods (its original name) a teleport uses up.
    /// </summary>
    [XmlAttribute("GoodsName")]
    public string goodsName = string.Empty;
}
