/// <summary>
/// The kind of an object in the world, as the server numbers it (MSGS2C_RELIVE_INFO.nKillerType).
/// </summary>
public enum ObjectType
{
    NTYPE_PLAYER = 1,
    NTYPE_MONSTER = 2,
    NTYPE_AI_PLAYER = 3,
    NTYPE_BUILD = 4,
}
