/// <summary>
/// The kind of a creature in the world (Monster.m_MonsterType); NORMAL is a plain one the player
/// can talk to or fight.
/// </summary>
public enum MonsterType
{
    NORMAL = 0,
}
