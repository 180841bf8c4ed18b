using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: an equipment of the main player was taken off (MSGC2S_UNEQUIP) and put
/// in the bag. Command 2164.
/// </summary>
public class MSGS2C_UNEQUIP : MsgBase
{
    public const ushort CMD = 2164;

    [MemberAttribute(0)]
    public uint nGoodID;
    /// <summary>
    /// Equipment slot (EQUIP_POS).
    /// </summary>
    [MemberAttribute(1)]
    public uint nPos;
    /// <summary>
    /// Bag slot the equipment goes to.
    /// </summary>
    [MemberAttribute(2)]
    public int nBackPackPosIndex;
    /// <summary>
    /// The main player's fight power without it (Player.PowerValue).
    /// </summary>
    [MemberAttribute(3)]
    public int nFightPower;

    public MSGS2C_UNEQUIP()
    {
        cmd = CMD;
    }
}
