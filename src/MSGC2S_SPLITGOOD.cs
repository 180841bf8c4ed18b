using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: split a stack of goods (Player.TrySpitGoods). Command 1061.
/// </summary>
public class MSGC2S_SPLITGOOD : MsgBase
{
    public const ushort CMD = 1061;

    /// <summary>
    /// Bag slot.
    /// </summary>
    [MemberAttribute(0)]
    public byte ucGoodPos;
    [MemberAttribute(1)]
    public uint nGoodID;
    /// <summary>
    /// CONTAINER_TYPE.
    /// </summary>
    [MemberAttribute(2)]
    public int nContainerType;
    [MemberAttribute(3)]
    public int nCount;

    public MSGC2S_SPLITGOOD()
    {
        cmd = CMD;
    }
}
