/// <summary>
/// The occupations' awakening stages (Player.OccStage), 0 before the first.
/// </summary>
public enum OccStage
{
    FirstAwake = 1,
    SecondAcwake = 2,
    ThreeAwake = 3,
    ForthAwake = 4,
}

namespace Games.OccupationStage { }
