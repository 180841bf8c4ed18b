using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the main player's equipment changed (Player.ChangeEquipment). Command
/// 2007.
/// </summary>
public class MSGS2C_EQUIP : MsgBase
{
    public const ushort CMD = 2007;

    /// <summary>
    /// ItemChangePos: exchange or add.
    /// </summary>
    [MemberAttribute(0)]
    public int nStatus;
    /// <summary>
    /// Goods id of the equipment put on.
    /// </summary>
    [MemberAttribute(1)]
    public int nEquipID;
    /// <summary>
    /// EQUIP_POS.
    /// </summary>
    [MemberAttribute(2)]
    public int nEquipPosType;
    /// <summary>
    /// Bag slot the equipment taken off goes to.
    /// </summary>
    [MemberAttribute(3)]
    public int nAddBackPackPosIndex;
    /// <summary>
    /// The main player's fight power with the new equipment (Player.PowerValue).
    /// </summary>
    [MemberAttribute(4)]
    public int nFightPower;

    public MSGS2C_EQUIP()
    {
        cmd = CMD;
    }
}
