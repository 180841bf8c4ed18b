using System.Xml.Serialization;

/// <summary>
/// A shortcut to where something is got: the window it opens.
/// </summary>
public class GoWayInfo
{
    /// <summary>
    /// The id (UI_ID_NAME) of the window the way opens; 0 for no way.
    /// </summary>
    [XmlAttribute("OpenType")]
    public int OpenType;

    /// <summary>
    /// Which page of that window the way opens (the window's own page type); 0 for its first.
    /// </summary>
    [XmlAttribute("SpecialType")]
    public int SpecialType;

    /// <summary>
    /// Which sub-page of that page the way opens; 0 for its first.
    /// </summary>
    [XmlAttribute("SpecialType2")]
    public int SpecialType2;

    /// <summary>
    /// Takes the way: hands itself to its window's SetGoWayInfo (the page to open on), then opens
    /// the window. False when there is no way to take. index and data are for the window's own
    /// pages, which are not in this build.
    /// </summary>
    public bool GoWay(int index, object data)
    {
        if (OpenType == 0)
            return false;
        switch ((UI_ID_NAME)OpenType)
        {
            case UI_ID_NAME.UIEquipment:
                UIEquipment.SetGoWayInfo(this);
                break;
            case UI_ID_NAME.UIGameActive:
                UIGameActive.SetGoWayInfo(this);
                break;
            case UI_ID_NAME.UIHeCheng:
                UIHeCheng.SetGoWayInfo(this);
                break;
            case UI_ID_NAME.UITrade:
                UIMyTrade.SetGoWayInfo(this);
                break;
            case UI_ID_NAME.UIRecActives:
                UIRechargeActive.SetGoWayInfo(this);
                break;
            case UI_ID_NAME.UIRoleMain:
                UIRoleMainCtrl.SetGoWayInfo(this);
                break;
            case UI_ID_NAME.UISystemSetting:
                UISysSetting.SetGoWayInfo(this);
                break;
            case UI_ID_NAME.UITotem:
                UITotem.SetGoWayInfo(this);
                break;
        }
        UnitySingleton<UIManager>.Instance.Open((UI_ID_NAME)OpenType);
        return true;
    }
}
