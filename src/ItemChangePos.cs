/// <summary>
/// How equipment was put on (MSGS2C_EQUIP.nStatus): into an empty slot, or exchanged with what
/// the slot held.
/// </summary>
public enum ItemChangePos
{
    AddEquip = 0,
    Exchange = 1,
}
