using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// An awakening stage of the occupations: its number and the level a player needs for it.
/// </summary>
public class OccstageupStageInfo
{
    [XmlAttribute("Stage")]
    public int Stage;
    [XmlAttribute("LevelLimit")]
    public int LevelLimit;
    /// <summary>
    /// The stage's model for each occupation.
    /// </summary>
    [XmlElement("Model")]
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
    [XmlElement("Skill")]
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

    /// <summary>
    /// What the stage gives: 1 in bSkill when it changes a skill (GetMySkill), in bNatureNum when
    /// it raises the property points, in bProperty when its steps give properties
    /// (OccstageupStepInfo.StepPropList).
    /// </summary>
    [XmlAttribute("bSkill")]
    public int bSkill;
    [XmlAttribute("bNatureNum")]
    public int bNatureNum;
    [XmlAttribute("bProperty")]
    public int bProperty;

    /// <summary>
    /// The text of what the stage gives each occupation.
    /// </summary>
    [XmlElement("Des")]
    public List<OccstageupStageDes> deses = new List<OccstageupStageDes>();

    /// <summary>
    /// The string id of what the stage gives the main player's occupation; 0 when it has none.
    /// </summary>
    public int myDesLab()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return 0;
        OccstageupStageDes des = deses.Find(d => d.Occupation == player.byOccupation);
        return des == null ? 0 : des.DesID;
    }

    /// <summary>
    /// The stage's steps, in order.
    /// </summary>
    [XmlElement("Step")]
    public List<OccstageupStepInfo> occstageupStepList = new List<OccstageupStepInfo>();

    /// <summary>
    /// The step of that number; null when the stage has none.
    /// </summary>
    public OccstageupStepInfo GetStepInfoByID(int stepID)
    {
        return occstageupStepList.Find(s => s.StepID == stepID);
    }

    /// <summary>
    /// The name of the stage's last step; empty when it has no steps.
    /// </summary>
    public string GetLastStepName()
    {
        if (occstageupStepList.Count == 0)
            return string.Empty;
        return UnitySingleton<DataManager>.Instance.GetString(occstageupStepList[occstageupStepList.Count - 1].nameDes);
    }

    /// <summary>
    /// The properties the player has once the stage's last step is done; empty when it has no
    /// steps.
    /// </summary>
    public List<OccstageupStepProp> GetlastStepProp()
    {
        if (occstageupStepList.Count == 0)
            return new List<OccstageupStepProp>();
        return occstageupStepList[occstageupStepList.Count - 1].StepPropList;
    }
}
