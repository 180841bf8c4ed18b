using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: wear an equipment from the bag (UIGoodsTips, UIWingRefine). Command 1013.
/// </summary>
public class MSGC2S_EQUIP : MsgBase
{
    public const ushort CMD = 1013;

    [MemberAttribute(0)]
    public uint nGoodID;
    /// <summary>
    /// Bag slot it is in.
    /// </summary>
    [MemberAttribute(1)]
    public int nBackPackPosIndex;

    public MSGC2S_EQUIP()
    {
        cmd = CMD;
    }
}
