/// <summary>
/// The server's record of one world boss: its index, whether the player follows it (1) and the
/// server time in seconds it comes back at (0 when it is up).
/// </summary>
public class BossServerInfo
{
    public uint ucIndex;
    public byte bIsinterest;
    public uint endtime;

    public BossServerInfo(uint index, byte isInterest)
    {
        ucIndex = index;
        bIsinterest = isInterest;
    }
}
