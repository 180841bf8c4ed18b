using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: an invitation target's reward was taken (answer to
/// MSGC2S_NRELATION_INVITEREWARD; DataManager.invitationRewards). Command 2115.
/// </summary>
public class MSGS2C_NRELATION_INVITEREWARD : MsgBase
{
    public const ushort CMD = 2115;

    [MemberAttribute(0)]
    public int nInviteType;
    [MemberAttribute(1)]
    public int nInviteIdx;

    public MSGS2C_NRELATION_INVITEREWARD()
    {
        cmd = CMD;
    }
}
