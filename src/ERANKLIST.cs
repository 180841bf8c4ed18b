/// <summary>
/// The rank lists (UIRank), by the numbers the server uses for them.
/// </summary>
public enum ERANKLIST
{
    RANK_ERROR = 0,
    RANK_USER_LEVEL,
    RANK_USER_FIGHTPOWER,
    RANK_USER_THOUSANDTOWER,
    RANK_USER_ACHIEVEMENT,
    RANK_USER_PET,
    RANK_USER_RIDE,
    RANK_USER_ARENA,
    RANK_FAMILY_POWER,
    RANK_USER_3V3,
}
