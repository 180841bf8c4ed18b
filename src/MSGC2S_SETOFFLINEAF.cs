using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: offline auto-fight settings (UIOffLineSetting). Command 1057.
/// </summary>
public class MSGC2S_SETOFFLINEAF : MsgBase
{
    public const ushort CMD = 1057;

    /// <summary>
    /// HP percent that drinks a potion.
    /// </summary>
    [MemberAttribute(0)]
    public int _autohp_prop;
    /// <summary>
    /// MP percent that drinks a potion.
    /// </summary>
    [MemberAttribute(1)]
    public int _automp_prop;
    /// <summary>
    /// 1: buy potions.
    /// </summary>
    [MemberAttribute(2)]
    public byte _autobuy;
    /// <summary>
    /// 1: revive.
    /// </summary>
    [MemberAttribute(3)]
    public byte _autorelive;
    /// <summary>
    /// 1: sell.
    /// </summary>
    [MemberAttribute(4)]
    public byte _autosell;
    /// <summary>
    /// 1: devour.
    /// </summary>
    [MemberAttribute(5)]
    public byte _autodevour;
    /// <summary>
    /// Pick-up switches, 1 on: [0] pick up at all, [1] white, [2] blue, [3] drugs, [4] materials,
    /// [5] gold, [6] other.
    /// </summary>
    [MemberAttribute(6, 7)]
    public byte[] _autopickuplist = new byte[7];

    public MSGC2S_SETOFFLINEAF()
    {
        cmd = CMD;
    }
}
