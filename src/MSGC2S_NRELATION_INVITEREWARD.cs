using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: claim an invitation reward (Item_InvitationReward). Command 1039.
/// </summary>
public class MSGC2S_NRELATION_INVITEREWARD : MsgBase
{
    public const ushort CMD = 1039;

    [MemberAttribute(0)]
    public int nInviteType;
    /// <summary>
    /// Table id.
    /// </summary>
    [MemberAttribute(1)]
    public int nInviteIdx;

    public MSGC2S_NRELATION_INVITEREWARD()
    {
        cmd = CMD;
    }
}
