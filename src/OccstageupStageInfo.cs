using System.Collections.Generic;

/// <summary>
/// An awakening stage of the occupations: its number and the level a player needs for it.
/// </summary>
public class OccstageupStageInfo
{
    public int Stage;
    public int LevelLimit;
    /// <summary>
    /// The stage's model for each occupation.
    /// </summary>
    public List<OccstageupStageModel> models = new List<OccstageupStageModel>();

    /// <summary>
    /// The stage's model for the main player's occupation; null when the stage has none.
    /// </summary>
    public OccstageupStageModel GetMyModel()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return null;
        return models.Find(m => m.Occupation == player.byOccupation);
    }

    /// <summary>
    /// The skill the stage changes for each occupation.
    /// </summary>
    public List<OccstageupStageSkill> skills = new List<OccstageupStageSkill>();

    /// <summary>
    /// The skill the stage changes for the main player's occupation; null when it changes none.
    /// </summary>
    public OccstageupStageSkill GetMySkill()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return null;
        return skills.Find(k => k.Occupation == player.byOccupation);
    }
}
