/// <summary>
/// One row of the leader war damage ranking (MSGS2C_LEADERWAR_HURTINFO).
/// </summary>
public class stLeaderWarHurt
{
    [MemberAttribute(0)]
    public uint roleid;
    [MemberAttribute(1)]
    public uint damageoutput_value;
}
