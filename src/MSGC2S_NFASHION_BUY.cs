using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: buy a fashion (UIRoleFashion). Command 1032.
/// </summary>
public class MSGC2S_NFASHION_BUY : MsgBase
{
    public const ushort CMD = 1032;

    /// <summary>
    /// Fashion index.
    /// </summary>
    [MemberAttribute(0)]
    public uint index;
    /// <summary>
    /// Days bought.
    /// </summary>
    [MemberAttribute(1)]
    public int day;
    [MemberAttribute(2)]
    public byte buytype;

    public MSGC2S_NFASHION_BUY()
    {
        cmd = CMD;
    }
}
