using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: bind an inviter's code (UIInvitation). Command 1038.
/// </summary>
public class MSGC2S_NRELATION_INVITEBIND : MsgBase
{
    public const ushort CMD = 1038;

    [MemberAttribute(0)]
    public uint nInviteCode;

    public MSGC2S_NRELATION_INVITEBIND()
    {
        cmd = CMD;
    }
}
