/// <summary>
/// An awakening stage of the occupations: its number and the level a player needs for it.
/// </summary>
public class OccstageupStageInfo
{
    public int Stage;
    public int LevelLimit;
}
