using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: pass one equipment's upgrades to another (UIGoodsTips). Command 1018.
/// </summary>
public class MSGC2S_INHERIT_GOODS : MsgBase
{
    public const ushort CMD = 1018;

    [MemberAttribute(0)]
    public uint srcgoodsid;
    [MemberAttribute(1)]
    public uint dstgoodsid;
    [MemberAttribute(2)]
    public byte isupgrade;
    [MemberAttribute(3)]
    public byte isinlay;
    [MemberAttribute(4)]
    public byte ispolish;
    [MemberAttribute(5)]
    public byte issuit;

    public MSGC2S_INHERIT_GOODS()
    {
        cmd = CMD;
    }
}
