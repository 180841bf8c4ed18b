using UnityEngine;

/// <summary>
/// Skill detail popup. The caller sets SkillD before opening it, and Hide resets SkillD to 0.
/// </summary>
public class UISkillPreview : UIWindow
{
    bool bInit = false;

    public static int SkillD = 0;
    private UILabel labName;
    private UILabel labFrom;
    private UISprite sprIcon;

    private UILabel labNature;
    private UILabel labTips;

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        Transform skill = transform.FindChild("Item_SKil");
        sprIcon = skill.transform.FindChild("sprIcon").GetComponent<UISprite>();
        labName = skill.transform.FindChild("LabEName").GetComponent<UILabel>();
        labFrom = skill.transform.FindChild("LabSName").GetComponent<UILabel>();

        labNature = transform.FindChild("Lab_nature").GetComponent<UILabel>();
        labTips = transform.FindChild("Lab_Tips").GetComponent<UILabel>();
    }

    public override void Hide()
    {
        SkillD = 0;
        base.Hide();
    }

    public override void Show()
    {
        Init();

        ShowSkillInfo(SkillD);
        base.Show();
    }

    private void ShowSkillInfo(int ID)
    {
        SkillOne sO= UnitySingleton<DataManager>.Instance.GetSkillByID(ID);
        if (sO == null)
        {
            Debug.LogError("未找到该技能的配置，技能ID："+ID);
            return;
        }

        labName.text = UnitySingleton<DataManager>.Instance.GetString(sO.SkillName);
        sprIcon.spriteName = sO.IconName;
        labFrom.text = UnitySingleton<DataManager>.Instance.GetString(sO.SkillFName);
        labTips.text = UnitySingleton<DataManager>.Instance.GetString(sO.MedalLvStringID);
        // Only the level-1 description is shown. Its DescInfo is split on a full-width comma, and
        // each piece fills one placeholder in the format string.
        labNature.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(sO.skilllvSet.skill_lv[0].LevelDesc), sO.skilllvSet.skill_lv[0].DescInfo.Split('，'));
    }

}
