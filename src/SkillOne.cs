/// <summary>
/// A skill: its id and icon.
/// </summary>
public class SkillOne
{
    public int ID;
    public string IconName = string.Empty;
}
