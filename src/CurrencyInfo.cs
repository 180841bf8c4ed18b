using System.Xml.Serialization;

/// <summary>
/// A row of the currency table (StreamingAssets/CurrencyConfig.xml): how a currency shows and
/// where it is got.
/// </summary>
public class CurrencyInfo
{
    /// <summary>
    /// The currency type (GameCurrency.GetCurrency, currencyList).
    /// </summary>
    [XmlAttribute("ID")]
    public int ID;
    /// <summary>
    /// Where the player's amount of it is in the money list.
    /// </summary>
    [XmlAttribute("MoneyType")]
    public EMoneyList EMoneyType;
    [XmlAttribute("IconName")]
    public string IconName = string.Empty;
    /// <summary>
    /// String id of its name.
    /// </summary>
    [XmlAttribute("Name")]
    public int _Name;
    /// <summary>
    /// String id of its description.
    /// </summary>
    [XmlAttribute("Desc")]
    public int _Desc;
    /// <summary>
    /// Whether the currency window lists it.
    /// </summary>
    [XmlAttribute("ShowInUI")]
    public bool bShowInUI;
    /// <summary>
    /// Function id (DataManager.FunctionCanUse) it belongs to; 0 for none.
    /// </summary>
    [XmlAttribute("AppFID")]
    public int AppFID;
    /// <summary>
    /// The goods that stands for it (its tip); 0 for none.
    /// </summary>
    [XmlAttribute("GoodsIndex")]
    public int GoodsIndex;
    [XmlAttribute("OpenUIID")]
    public int OpenUIID;
    [XmlAttribute("OpenNPC")]
    public string OpenNPC = string.Empty;
    /// <summary>
    /// Where it is got; null for nowhere.
    /// </summary>
    [XmlElement("GoWay")]
    public GoWayInfo goInfo;
}
