/// <summary>
/// The player's base fight properties that equipment can require.
/// </summary>
public enum FightShapePropType
{
    FSPT_STRENGTH = 0,
    FSPT_INTELLIGENCE = 1,
    FSPT_PHYSICAL = 2,
    FSPT_AGILE = 3,
}
