using UnityEngine;

/// <summary>
/// One skill slot of the pet panel (UIPetDetailInfo's Item_PetSkill1..3): the skill and its
/// level, or empty.
/// </summary>
public class Item_PetSkill : MonoBehaviour
{
    private uint skillID = 0;
    private uint skillLv = 0;

    public bool IsEmpty
    {
        get { return skillID == 0; }
    }

    public void SetData(uint id, uint lv)
    {
        skillID = id;
        skillLv = lv;
    }

    public void SetEmpty()
    {
        skillID = 0;
        skillLv = 0;
    }

    public uint GetSkillID()
    {
        return skillID;
    }

    public uint GetSkillLevel()
    {
        return skillLv;
    }
}
