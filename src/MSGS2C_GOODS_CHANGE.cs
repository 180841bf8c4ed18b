using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: goods added, removed or recounted in the main player's bags or
/// storage, the reply to compose, use, split, sell, depot in and out (NetManager.OnGoodsChange).
/// Command 2101.
/// </summary>
public class MSGS2C_GOODS_CHANGE : MsgBase
{
    public const ushort CMD = 2101;

    [MemberAttribute(0)]
    public stGoodsChange[] data;

    public MSGS2C_GOODS_CHANGE()
    {
        cmd = CMD;
    }
}
