using System;
using System.Collections.Generic;
using UnityEngine;


public class UIPet : UIWindow
{


    /// <summary>
    /// Tab to open on the next Show; 0 or less falls back to tab 1. Show never clears it, so it
    /// keeps applying to later opens until something resets it.
    /// </summary>
    public static int wantShowType = 0;

    public static bool ReFreshPetTalent = false;

    public static uint needRefreshPetID = 0;


    public static bool ReFreshPetFight = false;
    public static  bool bCloseEquipUI = false;
    public static  bool ReFreshFeed = false;

    public static  bool OpenUpChoice = false;

    public static  bool ReFreshPetDecompose = false;
    public static  bool bSelEquip = false;
    public static  bool bFilter = false;

    public static PetData CurShowPet;
    public static  bool RefreshRedTipShow = false;

    Item_PetDrug[] itemPetDrags = new Item_PetDrug[3];

    GameObject toggle_GetPet;

    public void ShowPHelp()
    {
        UnitySingleton<UIManager>.Instance.ShowHelp(101201, 100242);
    }


    public void SetPetDrag()
    {
        for (int i = 0; i < 3; i++)
        {
            itemPetDrags[i].SetData(UnitySingleton<DataManager>.Instance.petFeeds[i],
                UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetFeedNum((uint)UnitySingleton<DataManager>.Instance.petFeeds[i].id));
        }
    }


    public void CheckPetDragRed()
    {
        for (int i = 0; i < 3; i++)
        {
            itemPetDrags[i].CheckShowRedTip();
        }
    }

   
    #region MyRegion
    bool bInit = false;
    Transform tranCheck;

    int CurShowType = 0;

    UIPetDetailInfo uiMyPetInfo;
    UIPetList uiPetList;
    UIPetIllustrate uiPetIllustrate;

    GameObject objFeedUI;
    UIPetTalent uiPetTalent;

    public static uint wantMakeUpPetID = 0;

    UIPetDecompostion uiPetDecompostion;
    UIPetUp uiPetUp;
    UIChoicePet uiChoicePet;

    public static uint wantUpStarPetID = 0;

    GameObject objIllstrateTip;

   public static bool RedTip
    {
        get
        {
            if(UIPetDetailInfo.fightPetCanLU|| UIPetDetailInfo.fightPetCanRU|| UIPetDetailInfo.fightPetCanTU || UIPetIllustrate.canMekeList.Count>0)
            {
                return true;
            }
            return false;
        }
    }

    public static void CheckPetAllFunction()
    {
        UIPetDetailInfo.CheckFightPetCanLvUp();
        UIPetDetailInfo.CheckFightPetCanRankUp();
        UIPetDetailInfo.CheckFightPetCanTalentUp();
        UIPetIllustrate.CheckPetCanMake();
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }


    void ReCheckFightPet()
    {
        UIPetDetailInfo.CheckFightPetCanLvUp();
        UIPetDetailInfo.CheckFightPetCanRankUp();
        UIPetDetailInfo.CheckFightPetCanTalentUp();
        if (uiMyPetInfo != null)
        {
            uiMyPetInfo.SetTipShow();
        }
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }

    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        tranCheck = this.transform.FindChild("Toggles/check");
        uiMyPetInfo = transform.FindChild("UIMyPetInfo").GetComponent<UIPetDetailInfo>();
        uiPetList = transform.FindChild("UIMyPetList").GetComponent<UIPetList>();
        uiPetIllustrate = transform.FindChild("UIPetIllustratedBook").GetComponent<UIPetIllustrate>();

        objFeedUI = transform.FindChild("UI_PetFit").gameObject;

        for (int i = 0; i < 3; ++i)
        {
            itemPetDrags[i] = objFeedUI.transform.FindChild("Item_PetDrug" + (i + 1).ToString()).GetComponent<Item_PetDrug>();
        }
        uiPetTalent = transform.FindChild("UIPetTalent").GetComponent<UIPetTalent>();
        uiPetDecompostion = transform.FindChild("UIPetDecomposition").GetComponent<UIPetDecompostion>();
        uiPetUp = transform.FindChild("UI_UpPet").GetComponent<UIPetUp>();
        uiChoicePet = transform.Find("UI_ChoicePet").GetComponent<UIChoicePet>();

        objIllstrateTip = transform.FindChild("Toggles/Toggle_IllustratedBook/sprRedPoint").gameObject;
        toggle_GetPet = transform.FindChild("Toggles/Toggle_GetPet").gameObject;
    }


    void SetCheckPos()
    {
        // Each tab moves the check marker 90 units down from type 1: type 1 gives y 0, type 2
        // gives -90, type 3 gives -180.
        tranCheck.localPosition = new Vector3(0, -(CurShowType - 1) * 90, 0);
    }

    void ShowUIByType(int sType)
    {
        // Choosing the tab already shown does nothing, so its panels are not closed and rebuilt.
        if (CurShowType == sType)
        {
            return;
        }
        //先关闭其他UI
        CloseOtherUI();

        CurShowType = sType;
        switch (CurShowType)
        {
            case 1:
                //我的佩兰
                uiPetList.ShowMe(1);
                uiMyPetInfo.Show();

                // With no pets in the list, CurShowPet keeps whatever it held before; handlers
                // that read it only after a null check stay safe.
                if (uiPetList.showList.Count == 0)
                {
                    uiMyPetInfo.ShowEmpty();
                }
                else
                {
                    CurShowPet = uiPetList.showList[0];
                    uiMyPetInfo.SetData(CurShowPet,true);
                    uiPetList.CheckAllItemSelect();
                }
               
                break;
            case 2:
                uiPetIllustrate.Show();
                break;
            case 3:
                uiPetDecompostion.Show();
                uiPetList.ShowMe(2);
                break;

        }
        SetCheckPos();
    }

    void CloseOtherUI()
    {
        switch (CurShowType)
        {
            case 1:
                uiPetList.Hide();
                uiPetTalent.Hide();
                objFeedUI.SetActive(false);
                uiMyPetInfo.HideEquip();
                uiMyPetInfo.Hide();
                break;
            case 2:
                uiPetIllustrate.Hide();
                break;
            case 3:
                uiPetDecompostion.Hide();
                uiPetList.Hide();
                break;
            // Type 4 is the star upgrade view; it is set only by ShowOnePetUpID, never by
            // ShowUIByType, and its panels are closed here when another tab is picked.
            case 4:
                uiPetList.Hide();
                uiMyPetInfo.Hide();
                uiPetUp.Hide();
                uiChoicePet.Hide();
                break;
        }
    }

    #endregion

    public override void Show()
    {
        base.Show();
        InitCompent();
        // A material pet picked in an earlier session must not carry into this one.
        UIPetUp.UpCostPetID = 0;


        // ShowUIByType skips a type equal to CurShowType, so reopening while CurShowType still
        // holds the last tab keeps that tab's panels as they were.
        if (wantShowType > 0)
        {
            ShowUIByType(wantShowType);
        }
        else
        {
            ShowUIByType(1);
        }

        CheckPetAllFunction();
        objIllstrateTip.SetActive(UIPetIllustrate.canMekeList.Count>0);
        toggle_GetPet.SetActive(UnitySingleton<DataManager>.Instance.FunctionCanUse(11, false));
    }

    public override void Hide()
    {
        // Clears every pending request so that FixedUpdate does not act on a stale pet ID the next
        // time the window opens.
        UIPetUp.BackPetUpID = 0;
        wantMakeUpPetID = 0;
        wantUpStarPetID = 0;
        UIPetUp.UpCostPetID = 0;
        base.Hide();
    }




    #region 佩兰宠物
    void SetPetShows(int pos)
    {
        // Button names count from 1 while list indexes count from 0. An ID of 0 means the slot is
        // empty.
        uint petID = uiPetList.GetPetInList(pos - 1);
        if (petID != 0)
        {
            CurShowPet = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetData(petID);
            if (CurShowPet != null)
            {
                uiMyPetInfo.SetData(CurShowPet, true);
                uiPetList.CheckAllItemSelect();
            }
        }
    }

    void _ShowOnePetByID(uint sPetID)
    {
        ShowUIByType(1);
        CurShowPet = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetData(sPetID);
        if (CurShowPet != null)
        {
            uiMyPetInfo.SetData(CurShowPet,true);
            uiPetList.CheckAllItemSelect();
            ShowFitUI();
        }
    }


    void ShowPetToUpLevel()
    {
        if (wantMakeUpPetID > 0)
        {
            _ShowOnePetByID(wantMakeUpPetID);
            wantMakeUpPetID = 0;
        }
    }
    #endregion

    #region 宠物分解


    void SetDecompositionPet(int pos)
    {
        uint petID = uiPetList.GetItemPetID(pos - 1);
        if (petID != 0)
        {
            if (uiPetDecompostion.PetIsInDecompostionPetList(petID))
            {
                uiPetDecompostion.DelPetDecomposionList(petID);
                uiPetList.SetItemCheck();
            }
            else
            {
                if (!uiPetDecompostion.PetIsFull())
                {
                    uiPetDecompostion.AddPetDecomposion(petID);
                    uiPetList.SetItemCheck();
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(100118));
                }
            }
        }
    }

    void FilterPetDeco(bool haveSelect)
    {
        int selectType = uiPetDecompostion.GetCheckType();
        uiPetDecompostion.SetEmpty();
        List<PetData> pets = new List<PetData>();
        // A type of 0 means no quality filter: the selection is cleared and nothing is added.
        if (selectType > 0)
        {
            pets = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetsByQuality(selectType, false);
            uiPetList.RefreshAllData();
            // Adds at most 10 pets of the chosen quality, even if more match; fewer pets just add
            // fewer.
            for (int i = 0; i < 10; ++i)
            {
                if (i < pets.Count)
                {
                    if (haveSelect)
                    {
                        uiPetDecompostion.AddPetDecomposion(pets[i].ID);
                        uiPetList.SetItemCheck();
                    }
                }
            }
            uiPetDecompostion.SetCheckType(selectType);
        }
        else
        {
            pets = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetWithoutFight();
            uiPetList.RefreshAllData();
            uiPetDecompostion.SetEmpty();
            uiPetDecompostion.SetCheckType(selectType);
        }
    }
    #endregion

    private void ShowFitUI()
    {
        SetPetDrag();
        CheckPetDragRed();

        objFeedUI.SetActive(true);
        uiPetTalent.Hide();
        uiMyPetInfo.HideEquip();

        uiPetList.gameObject.SetActive(false);
    }


    #region 宠物升星

    /// <summary>
    /// Runs every FixedUpdate with ForceShow false, so it only acts while a star upgrade request is
    /// pending. With ForceShow true it reuses CurShowPet.
    /// </summary>
    void ShowOnePetUpID(bool ForceShow)
    {
        if (wantUpStarPetID > 0 || ForceShow)
        {
            if (wantUpStarPetID > 0)
            {
                _ShowOnePetByID(wantUpStarPetID);
            }
            // If the pet is not owned, the request ID is left set and the check runs again on the
            // next tick.
            if (CurShowPet == null)
            {
                return;
            }
            // Cleared before switching so that the next FixedUpdate does not reopen the view.
            wantUpStarPetID = 0;

            CurShowType = 4;
            uiPetList.Hide();
            uiMyPetInfo.HideEquip();
            uiMyPetInfo.Hide();
            objFeedUI.SetActive(false);
            uiPetTalent.Hide();
            uiPetUp.SetData(CurShowPet.ID);
        }
    }


    void SetUpUsePet(int pos)
    {
        if (uiPetList.GetItemPetCanUseToUp(pos - 1))
        {
            uint petID = uiPetList.GetItemPetID(pos - 1);
            if (petID != 0)
            {
                // Picking the same material pet again removes it, so at most one material pet is
                // held at a time.
                if (UIPetUp.UpCostPetID == petID)
                {
                    UIPetUp.UpCostPetID = 0;
                }
                else
                {
                    UIPetUp.UpCostPetID = petID;
                }
                uiPetList.SetItemCheck(2);
            }
        }
    }
    #endregion

    /// <summary>
    /// Other panels set these static flags; each one is handled here once and then cleared, which
    /// keeps the UI work on the main loop.
    /// </summary>
    private void FixedUpdate()
    {
        ShowPetToUpLevel();
        ShowOnePetUpID(false);

        // The flag is cleared only after the refresh, so a flag set during the refresh is lost.
        if (ReFreshPetFight)
        {
            ReCheckFightPet();
            if (uiPetList != null)
            {
                uiPetList.ReFreshFightPet();
            }
            ReFreshPetFight = false;
        }

        if (bCloseEquipUI)
        {
            bCloseEquipUI = false;
            uiMyPetInfo.HideEquip();
            uiPetList.gameObject.SetActive(true);

        }

        if (ReFreshFeed)
        {
            ReFreshFeed = false;
            SetPetDrag();
            ReCheckFightPet();
            CheckPetDragRed();
        }


        if (OpenUpChoice)
        {
            OpenUpChoice = false;
            uiMyPetInfo.Hide();
            uiPetList.ShowMe(3);
            // Remembers which pet is being upgraded so that closing the feed view can return to
            // its upgrade screen.
            UIPetUp.BackPetUpID = uiPetUp.NowPetUpID;
            uiPetUp.Hide();
            uiChoicePet.Show();
        }

        if (ReFreshPetTalent)
        {
            ReFreshPetTalent = false;
            uiPetTalent.SetData(CurShowPet);
            ReCheckFightPet();
            uiPetList.ReFreshFightPet();
        }

        if (ReFreshPetDecompose)
        {
            ReFreshPetDecompose = false;
            uiPetDecompostion.SetEmpty();
            FilterPetDeco(false);
            ReCheckFightPet();
        }

        if (bSelEquip)
        {
            bSelEquip = false;
            uiMyPetInfo.CloseEquip();
            uiMyPetInfo.ReFreshEquipList();
        }

        if (bFilter)
        {
            bFilter = false;
            FilterPetDeco(true);
        }

        if (RefreshRedTipShow)
        {
            objIllstrateTip.SetActive(UIPetIllustrate.canMekeList.Count>0);
            uiPetIllustrate.SetPetMakeTip();
            RefreshRedTipShow = false;
        }

        if(needRefreshPetID>0)
        {
            // While the list shows it is built again: a new pet joins it and every pet changed
            // since the last step shows, not only the last one.
            if (uiPetList.gameObject.activeSelf)
                uiPetList.RefreshAllData();
            else
                uiPetList.refreshOnePetByID(needRefreshPetID);
            uiPetList.ReFreshFightPet();
            needRefreshPetID = 0;
        }
    }

    public void GoToLottery()
    {
        UIManager.SetUIReOpenData(UI_ID_NAME.UIGenie, UI_ID_NAME.UILottery, null);
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UILottery);
    }

    public void _OnClick(string btnName)
    {

        // This check must come before the "Item_Pet" prefix test, since "Item_PetEquip" also
        // starts with "Item_Pet".
        if (btnName.StartsWith("Item_PetEquip"))
        {
            if (CurShowPet == null)
            {
                return;
            }
            // The text after the prefix must be a plain number, or int.Parse throws. Slots count
            // from 1 and ShowGoodUI takes a 0-based index.
            int posIndex = int.Parse(btnName.Replace("Item_PetEquip", string.Empty));
            uiPetList.gameObject.SetActive(false);
            uiPetTalent.Hide();
            objFeedUI.SetActive(false);
            uiMyPetInfo.CloseEquipStren();
            uiMyPetInfo.CloseEquip();
            uiMyPetInfo.ShowGoodUI(posIndex - 1);
            return;
        }
        if (btnName.StartsWith("Item_Pet"))
        {
            // What a list item click does depends on the tab: show the pet, mark it for breaking
            // down, or pick it as upgrade material.
            int pos = int.Parse(btnName.Replace("Item_Pet", string.Empty));
            if (CurShowType == 1)
            {
                SetPetShows(pos);
            }
            else if (CurShowType == 3)
            {
                SetDecompositionPet(pos);
            }
            else if (CurShowType == 4)
            {
                SetUpUsePet(pos);
            }
            return;
        }
        uint petID = 0;
        switch (btnName)
        {
            case "Btn_CloseUI":
                Hide();
                break;
            case "Toggle_IllustratedBook":
                UIPetUp.BackPetUpID = 0;
                ShowUIByType(2);
                break;
            case "Toggle_MyPet":
                UIPetUp.BackPetUpID = 0;
                ShowUIByType(1);
                break;
            case "Toggle_PetDecomposition":
                UIPetUp.BackPetUpID = 0;
                ShowUIByType(3);
                break;
            case "Toggle_GetPet":
                GoToLottery();
                break;
            case "CloseFeed":
                // If the feed view was opened from a star upgrade, closing it goes back to the
                // upgrade screen and the choice list instead of the pet list.
                if (UIPetUp.BackPetUpID > 0)
                {
                    petID = UIPetUp.BackPetUpID;
                    UIPetUp.BackPetUpID = 0;
                    // If the stored pet is no longer owned, this falls through to the normal close
                    // below, and CurShowPet is left null.
                    CurShowPet = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetData(petID);
                    if (CurShowPet != null)
                    {
                        ShowOnePetUpID(true);
                        OpenUpChoice = true;
                        return;
                    }
                }
                objFeedUI.SetActive(false);
                uiPetList.gameObject.SetActive(true);
                break;
            case "Btn_Fit":
                if (CurShowPet == null)
                {
                    return;
                }
                ShowFitUI();
                break;
            case "Btn_Aptitude":
                if (CurShowPet == null)
                {
                    return;
                }
                uiPetTalent.SetData(CurShowPet);
                objFeedUI.SetActive(false);
                uiMyPetInfo.HideEquip();
                uiPetList.gameObject.SetActive(false);
                break;
            case "CloseTalent":
                uiPetTalent.Hide();
                uiPetList.gameObject.SetActive(true);
                break;
            case "CloseGoodsList":
                uiPetList.gameObject.SetActive(true);
                uiMyPetInfo.HideEquip();
                break;
            case "CloseUIEquip":
                // When CloseEquip returns false, the pet list is refreshed, since the equipment
                // shown may have changed.
                if (!uiMyPetInfo.CloseEquip())
                {
                    uiPetList.RefreshAllData();
                }
                break;
            case "CloseEquipStren":
                if (!uiMyPetInfo.CloseEquipStren())
                {
                    uiPetList.RefreshAllData();
                }
                break;
            case "Btn_UpStar":
                ShowOnePetUpID(true);
                break;
            case "CloseUpChoice":
                uiPetList.Hide();
                uiChoicePet.Hide();
                uiPetUp.gameObject.SetActive(true);
                // CurShowPet is read without a null check; this path expects the upgrade view to
                // have been opened with a pet.
                uiPetUp.SetData(CurShowPet.ID);
                break;
            case "Btn_UpReturn"://铸魂返回
                CurShowType = 1;
                uiPetList.ShowMe(1);
                uiMyPetInfo.Show();
                uiMyPetInfo.SetData(CurShowPet,true);
                uiPetUp.Hide();
                break;
        }
    }
}
