using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the inviter's code the player is now bound to (answer to
/// MSGC2S_NRELATION_INVITEBIND; DataManager.bindInviteCode). Command 2114.
/// </summary>
public class MSGS2C_NRELATION_INVITEBIND : MsgBase
{
    public const ushort CMD = 2114;

    [MemberAttribute(0)]
    public uint nInviteCode;

    public MSGS2C_NRELATION_INVITEBIND()
    {
        cmd = CMD;
    }
}
