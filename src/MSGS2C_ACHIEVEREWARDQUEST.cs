using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the bounty quest was handed in, with its reward gold (the answer to
/// MSGC2S_ACHIEVEREWARDQUEST; UIXuanShang.NewData). Command 3001.
/// </summary>
public class MSGS2C_ACHIEVEREWARDQUEST : MsgBase
{
    public const ushort CMD = 3001;

    [MemberAttribute(0)]
    public int nRewardGold;

    public MSGS2C_ACHIEVEREWARDQUEST()
    {
        cmd = CMD;
    }
}
