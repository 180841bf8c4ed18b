using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a team invitation to answer (TeamManager.teamInvite). Command 2020.
/// </summary>
public class MSGS2C_QUESTIFAGREED2JOINTEAM : MsgBase
{
    public const ushort CMD = 2020;

    [MemberAttribute(0)]
    public uint dwTeamID;
    /// <summary>
    /// Who invites.
    /// </summary>
    [MemberAttribute(1)]
    public uint dwReqUserID;

    public MSGS2C_QUESTIFAGREED2JOINTEAM()
    {
        cmd = CMD;
    }
}
