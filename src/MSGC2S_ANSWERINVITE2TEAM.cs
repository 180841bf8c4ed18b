using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: accept a team invitation (UITeamApplyTip). Command 1003.
/// </summary>
public class MSGC2S_ANSWERINVITE2TEAM : MsgBase
{
    public const ushort CMD = 1003;

    [MemberAttribute(0)]
    public uint dwTeamID;
    [MemberAttribute(1)]
    public uint dwReqUserID;

    public MSGC2S_ANSWERINVITE2TEAM()
    {
        cmd = CMD;
    }
}
