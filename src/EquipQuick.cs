/// <summary>
/// The goods index worn in each equipment slot (by EQUIP_POS value) of a character shown without
/// its full equipment: on the choose screen and for other players.
/// </summary>
public static class EquipQuick
{
    public static int[] CharEuipID = new int[13];
}
