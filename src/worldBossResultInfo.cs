/// <summary>
/// One ranked player of a world boss's result: the player's name and damage.
/// </summary>
public class worldBossResultInfo
{
    public string szName = string.Empty;
    public uint damageoutput_value;
}
