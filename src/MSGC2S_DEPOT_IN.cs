using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: put goods from the bag into the depot (UIGoodsTips). Command 1008.
/// </summary>
public class MSGC2S_DEPOT_IN : MsgBase
{
    public const ushort CMD = 1008;

    [MemberAttribute(0)]
    public uint nGoodID;
    /// <summary>
    /// 1: the server picks the depot slot.
    /// </summary>
    [MemberAttribute(1)]
    public byte ucAutoFind;
    [MemberAttribute(2)]
    public int nDepotPosIndex;
    [MemberAttribute(3)]
    public int nNum;

    public MSGC2S_DEPOT_IN()
    {
        cmd = CMD;
    }
}
