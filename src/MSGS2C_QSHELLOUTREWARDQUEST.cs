using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the bounty quest was finished with gems, with its reward gold (the
/// answer to MSGC2S_QSHELLOUTREWARDQUEST; UIXuanShang.Finished). Command 3046.
/// </summary>
public class MSGS2C_QSHELLOUTREWARDQUEST : MsgBase
{
    public const ushort CMD = 3046;

    [MemberAttribute(0)]
    public int nRewardGold;

    public MSGS2C_QSHELLOUTREWARDQUEST()
    {
        cmd = CMD;
    }
}
