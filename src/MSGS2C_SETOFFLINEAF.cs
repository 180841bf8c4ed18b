using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the server's offline auto-fight settings (UIOffLineSetting.settingMsg).
/// Command 2024.
/// </summary>
public class MSGS2C_SETOFFLINEAF : MsgBase
{
    public const ushort CMD = 2024;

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

    public MSGS2C_SETOFFLINEAF()
    {
        cmd = CMD;
    }
}
