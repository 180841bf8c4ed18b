/// <summary>
/// A secret realm (MiJing) of the secret realm list (MiscConfig.mjInfos).
/// </summary>
[System.Serializable]
public class MiJingInfo
{
    /// <summary>
    /// The realm's map, and the script the teleport to it runs (MSGC2S_MISC_CHUANSONG.type).
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("mapID")]
    public uint mapID;
    [System.Xml.Serialization.XmlAttribute("scriptID")]
    public int scriptID;
    /// <summary>
    /// The string id of its name, the level it opens at, and its floors.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("NameIndex")]
    public int NameIndex;
    [System.Xml.Serialization.XmlAttribute("EnterLv")]
    public int EnterLv;
    [System.Xml.Serialization.XmlAttribute("Floor")]
    public int Floor;
    /// <summary>
    /// Its icon, and where its entry stands in the realm window.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("IconName")]
    public string IconName = string.Empty;
    [System.Xml.Serialization.XmlAttribute("PosX")]
    public float PosX;
    [System.Xml.Serialization.XmlAttribute("PosY")]
    public float PosY;
    /// <summary>
    /// The main rewards it gives.
    /// </summary>
    [System.Xml.Serialization.XmlElement("Reward")]
    public System.Collections.Generic.List<MiJingGoods> mainG = new System.Collections.Generic.List<MiJingGoods>();
}
