/// <summary>
/// One kill of a world boss (MSGS2C_BOSS_DEATHLOG).
/// </summary>
public class stBossDeathLog
{
    /// <summary>
    /// Server seconds.
    /// </summary>
    [MemberAttribute(0)]
    public uint KillTime;
    /// <summary>
    /// Who killed it.
    /// </summary>
    [MemberAttribute(1, 32)]
    public string KilledPlayerName;
}
