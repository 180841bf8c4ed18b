/// <summary>
/// The equipment slots a player wears. Slots 1 to 12 are named in the string table (501250 on);
/// 1 to 10 can hold suit pieces; wings and the fly mount come last.
/// </summary>
public enum EQUIP_POS
{
    EPOS_UNKNOW = 0,
    EPOS_WEAPON = 1,
    EPOS_NECKLACE = 2,
    EPOS_CUIRASS = 3,
    EPOS_EARRING1 = 9,
    EPOS_EARRING2 = 10,
    EPOS_WINGS = 11,
    EPOS_FLY = 12,
}
