/// <summary>
/// The server's record of one world boss: its index, whether the player follows it (1) and the
/// server time in seconds it comes back at (0 when it is up). An element of MSGS2C_BOSS_STATUS.
/// </summary>
public class BossServerInfo
{
    [MemberAttribute(0)]
    public uint ucIndex;
    [MemberAttribute(1)]
    public byte bIsinterest;
    [MemberAttribute(2)]
    public uint endtime;

    public BossServerInfo()
    {
    }

    public BossServerInfo(uint index, byte isInterest)
    {
        ucIndex = index;
        bIsinterest = isInterest;
    }
}
