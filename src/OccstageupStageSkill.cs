/// <summary>
/// The skill an awakening stage changes for one occupation: the skill before and after.
/// </summary>
public class OccstageupStageSkill
{
    public int Occupation;
    public int BeforeID;
    public int AfterID;
}
