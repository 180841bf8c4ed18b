using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: a new function was shown (UINewFunction). Command 1027.
/// </summary>
public class MSGC2S_MISC_NEWFUNC_ACHIEVE : MsgBase
{
    public const ushort CMD = 1027;

    [MemberAttribute(0)]
    public uint nID;

    public MSGC2S_MISC_NEWFUNC_ACHIEVE()
    {
        cmd = CMD;
    }
}
