using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: what a red packet grab gave (UIHongBao.resultMsg). Command 2009.
/// </summary>
public class MSGS2C_FAMILY_REDPACKET_RESULT : MsgBase
{
    public const ushort CMD = 2009;

    /// <summary>
    /// Bound gems got, 0 when none.
    /// </summary>
    [MemberAttribute(0)]
    public int value;
    /// <summary>
    /// String id of the tip.
    /// </summary>
    [MemberAttribute(1)]
    public int languageid;
    /// <summary>
    /// Trade job of the giver.
    /// </summary>
    [MemberAttribute(2)]
    public byte uJob;
    /// <summary>
    /// Giver.
    /// </summary>
    [MemberAttribute(3, 32)]
    public string szName;

    public MSGS2C_FAMILY_REDPACKET_RESULT()
    {
        cmd = CMD;
    }
}
