using UnityEngine;

/// <summary>
/// A slot of the main screen's skill bar: the skill on it, its icon, and whether the skill is
/// cooling down.
/// </summary>
public class Item_Skill : MonoBehaviour
{
    /// <summary>
    /// Whether the slot shows its cooldown; the first slot (the plain attack) does not.
    /// </summary>
    public bool ShowCD = true;

    int skillID;
    int skillLv;
    bool inCD;
    bool sendUse;

    /// <summary>
    /// Empties the slot and shows it, ready for a skill.
    /// </summary>
    public void Init()
    {
        gameObject.SetActive(true);
        skillID = 0;
        skillLv = 0;
        sendUse = false;
        ClearCD();
    }

    /// <summary>
    /// Shows the skill on the slot (a slot hidden while empty shows again).
    /// </summary>
    public void SetData(SkillOne skill)
    {
        gameObject.SetActive(true);
        skillID = skill.ID;
        transform.FindChild("Icon").GetComponent<UISprite>().spriteName = skill.IconName;
        UpdateSkillIconColor();
    }

    /// <summary>
    /// Puts a skill of the ridden building, of that level, on the slot.
    /// </summary>
    public void SetBuildingSkill(int sID, int sLv)
    {
        skillID = sID;
        skillLv = sLv;
        UpdateSkillIconColor();
    }

    public int GetSkillID()
    {
        return skillID;
    }

    /// <summary>
    /// The skill has been used: the slot cools down until ClearCD.
    /// </summary>
    public void SetCoolDownTime()
    {
        if (!ShowCD)
            return;
        inCD = true;
        transform.FindChild("CD").gameObject.SetActive(true);
        UpdateSkillIconColor();
    }

    public void ClearCD()
    {
        inCD = false;
        transform.FindChild("CD").gameObject.SetActive(false);
        UpdateSkillIconColor();
    }

    /// <summary>
    /// sID is the skill just asked of the server; the slot holding it is marked until the next
    /// call.
    /// </summary>
    public void IsSendUse(int sID)
    {
        sendUse = sID != 0 && sID == skillID;
    }

    /// <summary>
    /// Greys the icon while the skill cannot be used (cooling down).
    /// </summary>
    public void UpdateSkillIconColor()
    {
        transform.FindChild("Icon").GetComponent<UISprite>().color = inCD ? Color.gray : Color.white;
    }
}
