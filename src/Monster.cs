/// <summary>
/// A creature or NPC in the world.
/// </summary>
public class Monster : Role
{
    /// <summary>
    /// Its kind (MonsterType).
    /// </summary>
    public int m_MonsterType;
}
