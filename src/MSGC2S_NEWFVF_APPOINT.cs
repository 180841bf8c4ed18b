using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: appoint or dismiss a trade war officer (Item_TWAppM). Command 1031.
/// </summary>
public class MSGC2S_NEWFVF_APPOINT : MsgBase
{
    public const ushort CMD = 1031;

    [MemberAttribute(0)]
    public uint nRoleID;
    /// <summary>
    /// Office.
    /// </summary>
    [MemberAttribute(1)]
    public byte ucPos;
    /// <summary>
    /// 1: appoint, 2: dismiss.
    /// </summary>
    [MemberAttribute(2)]
    public byte ucType;

    public MSGC2S_NEWFVF_APPOINT()
    {
        cmd = CMD;
    }
}
