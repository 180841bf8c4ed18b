using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: open a shop (UILottery). Command 1059.
/// </summary>
public class MSGC2S_SHOPOPEN : MsgBase
{
    public const ushort CMD = 1059;

    [MemberAttribute(0)]
    public int nShopID;

    public MSGC2S_SHOPOPEN()
    {
        cmd = CMD;
    }
}
