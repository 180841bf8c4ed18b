using UnityEngine;

/// <summary>
/// One row of the pet list (UIPetList's Item_Pet1..5): a pet's name and level, with marks for
/// the fighting pet, the pet shown (selected) and the pets picked (checked).
/// </summary>
public class Item_PetList : MonoBehaviour
{
    /// <summary>
    /// True while the row shows a pet that can be picked to be used up in a rank-up
    /// (SetDataToUp): any but the fighting pet.
    /// </summary>
    public bool bCanUseToUp = false;

    private PetData curPet;
    /// <summary>
    /// Whether the row may show the fighting mark and the selected mark (the all-pets list).
    /// </summary>
    private bool bFightable = false;
    private bool bSelectable = false;

    private bool bInit = false;
    private UILabel labName, labLv;
    private GameObject objFight, objSelect, objCheck, objFightBtn;

    void InitComponent()
    {
        if (bInit) return;
        bInit = true;
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labLv = transform.FindChild("Lab_LV").GetComponent<UILabel>();
        objFight = transform.FindChild("sprFight").gameObject;
        objSelect = transform.FindChild("sprSelect").gameObject;
        objCheck = transform.FindChild("sprCheck").gameObject;
        objFightBtn = transform.FindChild("Btn_Fight").gameObject;
    }

    /// <summary>
    /// Shows the pet. itemType is the check mark's kind (SetCheck): 0 none, 1 picked to break
    /// down. bCanFight shows the button that sends the pet out; bFight and bSelect let the row
    /// show the fighting and selected marks.
    /// </summary>
    public void SetData(int itemType, PetData pd, bool bCanFight, bool bFight, bool bSelect)
    {
        InitComponent();
        gameObject.SetActive(true);
        curPet = pd;
        bCanUseToUp = false;
        bFightable = bFight;
        bSelectable = bSelect;
        objFightBtn.SetActive(bCanFight);
        ShowPet();
        SetFightShow(UnitySingleton<PlayerManager>.Instance.MainPlayer.petShowData.PetID);
        SetSelect(bSelect);
        SetCheck(itemType);
    }

    /// <summary>
    /// Shows the pet as one that may be used up in a rank-up, checked when it is the one picked
    /// (UIPetUp.UpCostPetID).
    /// </summary>
    public void SetDataToUp(PetData pd)
    {
        InitComponent();
        gameObject.SetActive(true);
        curPet = pd;
        bFightable = true;
        bSelectable = false;
        objFightBtn.SetActive(false);
        ShowPet();
        uint fightID = UnitySingleton<PlayerManager>.Instance.MainPlayer.petShowData.PetID;
        bCanUseToUp = pd.ID != fightID;
        SetFightShow(fightID);
        SetSelect(false);
        SetCheck(2);
    }

    private void ShowPet()
    {
        labName.text = curPet.GetPetName();
        labLv.text = "LV." + curPet.level.ToString();
    }

    public uint GetPetID()
    {
        return curPet == null ? 0 : curPet.ID;
    }

    public void Hide()
    {
        curPet = null;
        bCanUseToUp = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the row's pet again from the player's data, if it is the pet of that id.
    /// </summary>
    public void RefreshPet(uint petID)
    {
        if (curPet == null || curPet.ID != petID)
            return;
        PetData pd = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetData(petID);
        if (pd == null)
            return;
        curPet = pd;
        ShowPet();
    }

    /// <summary>
    /// The fighting mark shows when the row's pet is the fighting pet of that id.
    /// </summary>
    public void SetFightShow(uint fightID)
    {
        InitComponent();
        objFight.SetActive(bFightable && curPet != null && curPet.ID == fightID);
    }

    /// <summary>
    /// The selected mark shows, when bShowSelect, on the row of the pet the window shows
    /// (UIPet.CurShowPet).
    /// </summary>
    public void SetSelect(bool bShowSelect)
    {
        InitComponent();
        objSelect.SetActive(bShowSelect && bSelectable && curPet != null && UIPet.CurShowPet != null && curPet.ID == UIPet.CurShowPet.ID);
    }

    /// <summary>
    /// The check mark of that kind: 1 the pet is picked to break down, 2 it is the pet picked to
    /// be used up in the rank-up; other kinds show none.
    /// </summary>
    public void SetCheck(int itemType)
    {
        InitComponent();
        bool check = false;
        if (curPet != null)
        {
            if (itemType == 1)
                check = UIPetDecompostion.decomposePets.Contains(curPet.ID);
            else if (itemType == 2)
                check = UIPetUp.UpCostPetID == curPet.ID;
        }
        objCheck.SetActive(check);
    }
}
