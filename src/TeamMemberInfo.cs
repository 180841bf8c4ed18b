using Google.ProtocolBuffers;

/// <summary>
/// One member of the main player's team (TeamManager.teamMember, MSGS2C_TEAM_INFO): its role id,
/// name and level.
/// </summary>
public class TeamMemberInfo
{
    [MemberAttribute(0)]
    public uint dwUserID;
    [MemberAttribute(1, 32)]
    public string szName;
    [MemberAttribute(2)]
    public int nLevel;
}
