using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: rebuild or convert a suit equipment (UIEquipSuit). Command 1062.
/// </summary>
public class MSGC2S_SUIT_RECAST : MsgBase
{
    public const ushort CMD = 1062;

    [MemberAttribute(0)]
    public uint nGoodID;
    /// <summary>
    /// 1: rebuild, 2: convert.
    /// </summary>
    [MemberAttribute(1)]
    public byte nType;

    public MSGC2S_SUIT_RECAST()
    {
        cmd = CMD;
    }
}
