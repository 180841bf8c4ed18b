/// <summary>
/// One member of the main player's team (TeamManager.teamMember).
/// </summary>
public class TeamMemberInfo
{
    public uint dwUserID;
}
