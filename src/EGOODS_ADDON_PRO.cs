/// <summary>
/// Addon properties of goods: the Type of a goods' addon entry, in the goods table and in the
/// goods the server sends.
/// </summary>
public enum EGOODS_ADDON_PRO
{
    EGAP_UPGRADE_LEVEL = 1,
    EGAP_SUITID = 2,
    EGAP_QUALITY = 3,
    /// <summary>
    /// The base attack as the server keeps it (its minimum; 2007 the maximum), and the attack
    /// range shown to the player in their place (Value to Value2). The goods tip lists the base
    /// properties 2000 to 2020 but 2006 and 2007.
    /// </summary>
    EGAP_BASE_MIN_ATK = 2006,
    EGAP_BASE_ATK_ADD_CLIENT = 2001,
    EGAP_WING_HP = 6,
    EGAP_WING_SPEED = 7,
    EGAP_WING_RAISERATE = 8,
    EGAP_PET_ATK = 9,
    /// <summary>
    /// The genie experience one of the goods gives (genie level goods).
    /// </summary>
    EGAP_GENIE_EXP = 10,
    /// <summary>
    /// The genie evolution experience one of the goods gives (genie evolution goods).
    /// </summary>
    EGAP_GENIE_EVO_EXP = 11,
}
