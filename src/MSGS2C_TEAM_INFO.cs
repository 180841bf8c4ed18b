using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the main player's team as it now is, its leader and its members (the
/// main player among them); no members when the player is in no team (the reply to
/// MSGC2S_LEAVETEAM too). Command 2203.
/// </summary>
public class MSGS2C_TEAM_INFO : MsgBase
{
    public const ushort CMD = 2203;

    [MemberAttribute(0)]
    public uint leaderID;
    [MemberAttribute(1)]
    public TeamMemberInfo[] members;

    public MSGS2C_TEAM_INFO()
    {
        cmd = CMD;
    }
}
