using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: make a fashion from fragments (Item_RoleFashion). Command 1033.
/// </summary>
public class MSGC2S_NFASHION_COMPOSE : MsgBase
{
    public const ushort CMD = 1033;

    /// <summary>
    /// Fragment goods index.
    /// </summary>
    [MemberAttribute(0)]
    public uint goodsindex;
    [MemberAttribute(1)]
    public int targetday;
    /// <summary>
    /// Fashion index made.
    /// </summary>
    [MemberAttribute(2)]
    public uint targetindex;

    public MSGC2S_NFASHION_COMPOSE()
    {
        cmd = CMD;
    }
}
