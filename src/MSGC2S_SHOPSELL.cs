using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: sell goods to the shop (UIGoodsTips). Command 1060.
/// </summary>
public class MSGC2S_SHOPSELL : MsgBase
{
    public const ushort CMD = 1060;

    [MemberAttribute(0)]
    public uint nGoodsID;
    [MemberAttribute(1)]
    public uint nGoodsNum;

    public MSGC2S_SHOPSELL()
    {
        cmd = CMD;
    }
}
