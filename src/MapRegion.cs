using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One map of the map table (the table bundle's "map", MapConfig): its id and what the left panel
/// takes from it: the battle help it opens (0 for none), whether it shows its own target in place
/// of quests and team, its special texts (null for none) and the string ids of its room grades'
/// texts, from D (1) to S (5).
/// </summary>
public class MapRegion
{
    [XmlAttribute("ID")]
    public int MapID;
    [XmlAttribute("BattleHelpID")]
    public int BattleHelpID;
    [XmlAttribute("ShowTarget")]
    public bool ShowTarget;
    [XmlElement("Special")]
    public LeftSpecialShowInfo SpeShowInfo;
    [XmlElement("Score")]
    public List<int> ScoreShowDes = new List<int>();
    /// <summary>
    /// The string id of the map's name.
    /// </summary>
    [XmlAttribute("NameID")]
    public int NameID;
    /// <summary>
    /// The minimap's texture; empty for none.
    /// </summary>
    [XmlAttribute("Texture")]
    public string TextureName = string.Empty;
    /// <summary>
    /// The string id of the question asked before leaving the map's room; 0 for the usual one.
    /// </summary>
    [XmlAttribute("RoomOutTipDes")]
    public int RoomOutTipDes;
    /// <summary>
    /// How far the minimap is turned, in degrees.
    /// </summary>
    [XmlAttribute("RotationY")]
    public float RotationY;
    /// <summary>
    /// The map's size in world units, which its minimap texture covers.
    /// </summary>
    [XmlAttribute("SceneWidth")]
    public int SceneWidth;
    [XmlAttribute("SceneHeight")]
    public int SceneHeight;
    /// <summary>
    /// The map's kind (a ServerSceneType value; 101: a copy).
    /// </summary>
    [XmlAttribute("MapType")]
    public int MapType;
    /// <summary>
    /// How a player dead in the map's copy revives: 0 not at all (the copy is left), 2 on the
    /// spot, else in peace, each after a countdown (UIReborn).
    /// </summary>
    [XmlAttribute("ReviveType")]
    public int ReviveType;

    /// <summary>
    /// The text of that grade (1 = D to 5 = S); empty when the map has none for it.
    /// </summary>
    public string GetScoreShowDes(int score)
    {
        if (score < 1 || score > ScoreShowDes.Count)
            return string.Empty;
        return UnitySingleton<DataManager>.Instance.GetString(ScoreShowDes[score - 1]);
    }
}
