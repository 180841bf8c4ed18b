/// <summary>
/// A skill: its id and icon.
/// </summary>
public class SkillOne
{
    public int ID;
    public string IconName = string.Empty;
    /// <summary>
    /// String ids of its name, of where it comes from, and of the medal level it needs (the skill
    /// preview, UISkillPreview).
    /// </summary>
    public int SkillName;
    public int SkillFName;
    public int MedalLvStringID;
    /// <summary>
    /// Its levels' descriptions.
    /// </summary>
    public SkillLvSet skilllvSet = new SkillLvSet();
}
