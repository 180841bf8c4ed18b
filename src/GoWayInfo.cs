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
    /// Takes the way: opens its window. False when there is no way to take. index and data are
    /// for the window's own pages, which are not in this build.
    /// </summary>
    public bool GoWay(int index, object data)
    {
        if (OpenType == 0)
            return false;
        UnitySingleton<UIManager>.Instance.Open((UI_ID_NAME)OpenType);
        return true;
    }
}
