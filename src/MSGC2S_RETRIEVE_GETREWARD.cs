using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: buy back missed rewards (UISendBackSlider). Command 1050.
/// </summary>
public class MSGC2S_RETRIEVE_GETREWARD : MsgBase
{
    public const ushort CMD = 1050;

    [MemberAttribute(0)]
    public int seqid;
    /// <summary>
    /// 1: with gold, 2: with gems.
    /// </summary>
    [MemberAttribute(1)]
    public int type;
    [MemberAttribute(2)]
    public int count;

    public MSGC2S_RETRIEVE_GETREWARD()
    {
        cmd = CMD;
    }
}
