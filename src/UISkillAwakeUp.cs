/// <summary>
/// The skill awakening window: the awakened skill it is opened for, its name, icon and level-1
/// description from the skill table.
/// </summary>
public class UISkillAwakeUp : UIWindow
{
    /// <summary>
    /// The awakened skill to show.
    /// </summary>
    public static int skillID;

    public override void Show()
    {
        SkillOne skill = UnitySingleton<DataManager>.Instance.GetSkillByID(skillID);
        transform.FindChild("LabName").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(skill.SkillName);
        transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = skill.IconName;
        transform.FindChild("LabDes").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(skill.skilllvSet.skill_lv[0].LevelDesc), skill.skilllvSet.skill_lv[0].DescInfo.Split('，'));
        base.Show();
    }
}
