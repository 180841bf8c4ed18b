using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: draw the equipment lottery (UILottery). Command 1025.
/// </summary>
public class MSGC2S_MISC_LOTTERY : MsgBase
{
    public const ushort CMD = 1025;

    [MemberAttribute(0)]
    public int type;
    /// <summary>
    /// 0: one draw, 1: ten.
    /// </summary>
    [MemberAttribute(1)]
    public int consflag;

    public MSGC2S_MISC_LOTTERY()
    {
        cmd = CMD;
    }
}
