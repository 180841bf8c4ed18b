using UnityEngine;

/// <summary>
/// A genie skill slot: the skill's icon and name; a skill of an evolution form shows as locked,
/// with the form and level that unlock it, until the form reaches that level.
/// </summary>
public class Item_GenieSkill : MonoBehaviour
{
    bool bInit = false;
    UISprite sprIcon;
    UILabel labName;
    GameObject objLock;
    UILabel labLock;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        sprIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        objLock = transform.FindChild("Lock").gameObject;
        labLock = transform.FindChild("Lock/Lab_Lock").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows a skill the genie has.
    /// </summary>
    public void SetData(GenieSkill skill)
    {
        InitComponent();
        ShowSkill(skill);
        objLock.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows a skill of the evolution form named evoNameIndex, which is at level curLv.
    /// </summary>
    public void SetData(uint curLv, GenieSkill skill, int evoNameIndex)
    {
        InitComponent();
        ShowSkill(skill);
        bool bLock = curLv < skill.UnLockLv;
        objLock.SetActive(bLock);
        labLock.text = bLock ? UnitySingleton<DataManager>.Instance.GetString(evoNameIndex) + " Lv." + skill.UnLockLv : string.Empty;
        gameObject.SetActive(true);
    }

    void ShowSkill(GenieSkill skill)
    {
        sprIcon.spriteName = skill.Icon;
        labName.text = UnitySingleton<DataManager>.Instance.GetString(skill.NameIndex);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
