using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: whether the player now follows a world boss (answer to
/// MSGC2S_SETINTREST; ActiveManager.UpdateBossGZ). Command 2120.
/// </summary>
public class MSGS2C_SETINTREST : MsgBase
{
    public const ushort CMD = 2120;

    /// <summary>
    /// Boss index.
    /// </summary>
    [MemberAttribute(0)]
    public uint ucIndex;
    /// <summary>
    /// 1: followed.
    /// </summary>
    [MemberAttribute(1)]
    public byte bIsinterest;

    public MSGS2C_SETINTREST()
    {
        cmd = CMD;
    }
}
