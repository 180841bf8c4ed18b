using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: take goods from the depot into the bag (UIGoodsTips). Command 1009.
/// </summary>
public class MSGC2S_DEPOT_OUT : MsgBase
{
    public const ushort CMD = 1009;

    [MemberAttribute(0)]
    public uint nGoodID;
    /// <summary>
    /// 1: the server picks the bag slot.
    /// </summary>
    [MemberAttribute(1)]
    public byte ucAutoFind;
    [MemberAttribute(2)]
    public int nBackPackPosIndex;
    /// <summary>
    /// How many.
    /// </summary>
    [MemberAttribute(3)]
    public int bNum;

    public MSGC2S_DEPOT_OUT()
    {
        cmd = CMD;
    }
}
