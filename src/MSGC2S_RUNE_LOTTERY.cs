using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: draw the totem (rune) lottery (UILottery). Command 1054.
/// </summary>
public class MSGC2S_RUNE_LOTTERY : MsgBase
{
    public const ushort CMD = 1054;

    /// <summary>
    /// 0: one draw, 1: ten.
    /// </summary>
    [MemberAttribute(0)]
    public int nType;

    public MSGC2S_RUNE_LOTTERY()
    {
        cmd = CMD;
    }
}
