using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: use goods from the bag (Player). Command 1065.
/// </summary>
public class MSGC2S_USEGOOD : MsgBase
{
    public const ushort CMD = 1065;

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
    public int num;

    public MSGC2S_USEGOOD()
    {
        cmd = CMD;
    }
}
