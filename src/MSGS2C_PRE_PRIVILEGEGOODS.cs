using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a privilege gift on sale for a time (UITopLeft_New.giftMsgList). Command
/// 2018.
/// </summary>
public class MSGS2C_PRE_PRIVILEGEGOODS : MsgBase
{
    public const ushort CMD = 2018;

    [MemberAttribute(0)]
    public int nID;
    /// <summary>
    /// Server seconds.
    /// </summary>
    [MemberAttribute(1)]
    public uint nStartTime;
    /// <summary>
    /// Server seconds.
    /// </summary>
    [MemberAttribute(2)]
    public uint nEndTime;

    public MSGS2C_PRE_PRIVILEGEGOODS()
    {
        cmd = CMD;
    }
}
