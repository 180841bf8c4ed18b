/// <summary>
/// The skill awakening window. Only the skill it is opened for is in this build.
/// </summary>
public class UISkillAwakeUp : UIWindow
{
    /// <summary>
    /// The awakened skill to show.
    /// </summary>
    public static int skillID;
}
