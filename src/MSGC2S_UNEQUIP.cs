using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: take an equipment off (UIGoodsTips). Command 1064.
/// </summary>
public class MSGC2S_UNEQUIP : MsgBase
{
    public const ushort CMD = 1064;

    [MemberAttribute(0)]
    public uint nGoodID;
    /// <summary>
    /// Equipment slot.
    /// </summary>
    [MemberAttribute(1)]
    public uint nPos;

    public MSGC2S_UNEQUIP()
    {
        cmd = CMD;
    }
}
