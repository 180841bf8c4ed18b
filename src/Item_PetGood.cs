using UnityEngine;

/// <summary>
/// One equipment slot of the pet panel (UIPetDetailInfo's Item_PetEquip1..4): the equipment the
/// pet wears there, or empty.
/// </summary>
public class Item_PetGood : MonoBehaviour
{
    private uint equipID = 0;
    private int upLevel = 0;
    private int goodIndex = 0;

    public bool IsEmpty
    {
        get { return equipID == 0; }
    }

    public void SetData(uint eID, int level, int eIndex)
    {
        equipID = eID;
        upLevel = level;
        goodIndex = eIndex;
    }

    public void SetEmpty()
    {
        equipID = 0;
        upLevel = 0;
        goodIndex = 0;
    }

    public uint GetEquipID()
    {
        return equipID;
    }
}
