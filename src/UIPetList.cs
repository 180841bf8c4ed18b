using UnityEngine;
using System.Collections.Generic;

public class UIPetList : MonoBehaviour {

    /// <summary>
    /// Number of recycled row objects; a list longer than this scrolls by reusing them.
    /// </summary>
    private const int MaxItemNum = 5;

    private bool bInit = false;

    /// <summary>
    /// 1 lists all pets, 2 lists pets other than the fighting pet, and 3 lists pets usable for a
    /// rank-up; 0 means nothing is shown yet.
    /// </summary>
    private int CurShowType = 0;
    private UILabel labNoPetTip;
    private GameObject objNopet;

    private uint curFightPetID;

    private UIMyWrapContent myWrap;
    private UIScrollView panelView;
    private Item_PetList[] itemShowList = new Item_PetList[MaxItemNum];
    public List<PetData> showList = new List<PetData>();
    void InitComponent()
    {
        if (bInit) return;
        bInit = true;

        panelView = transform.FindChild("Panel_Pet").GetComponent<UIScrollView>();
        myWrap = panelView.transform.FindChild("wrap").GetComponent<UIMyWrapContent>();

        for (int i = 0; i < MaxItemNum; ++i )
        {
            itemShowList[i] = myWrap.transform.FindChild("Item_Pet" + (i + 1).ToString()).GetComponent<Item_PetList>();
        }
        myWrap.InitThis();
        myWrap.onInitializeItem = OnInitializeItem;

        objNopet = transform.FindChild("ObjGoCJ").gameObject;
        labNoPetTip = objNopet.transform.FindChild("LabNoG").GetComponent<UILabel>();  
    }

    public void Hide()
    {
        CurShowType = 0;
        gameObject.SetActive(false);
    }

    public void ShowMe(int sType)
    {
        InitComponent();
        gameObject.SetActive(true);
        ShowNormalPetList(sType);
    }
    /// <summary>
    /// 刷新战斗中的阵位 如果正在显示的话
    /// </summary>
    public void ReFreshFightPet()
    {
        uint fightId = UnitySingleton<PlayerManager>.Instance.MainPlayer.petShowData.PetID;
        // Only the all-pets view shows which pet is fighting.
        if (CurShowType == 1)
        {
            for (int i = 0; i < itemShowList.Length; ++i)
            {
                itemShowList[i].SetFightShow(fightId);
            }
            CheckAllItemSelect(true);
        }
    }

    public uint GetPetInList(int pos)
    {
        if (pos >= 0 && pos < itemShowList.Length)
        {
            return itemShowList[pos].GetPetID();
        }
        return 0;
    }

    /// <summary>
    /// 刷新某个宠物ID的情况
    /// </summary>
    public void refreshOnePetByID(uint petID)
    {
        for (int i = 0; i < itemShowList.Length;i++ )
        {
            itemShowList[i].RefreshPet(petID);
        }
    }
    /// <summary>
    /// 刷新自动数据
    /// </summary>
    public void RefreshAllData()
    {
        gameObject.SetActive(true);
        showList.Clear();
        curFightPetID = UnitySingleton<PlayerManager>.Instance.MainPlayer.petShowData.PetID;
        objNopet.SetActive(false);
        switch (CurShowType)
        {
            case 1:
                {
                    showList = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetAllPetList();
                    showList.Sort(PetSort);
                }
                break;
            case 2:
                {
                    showList = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetWithoutFight();
                    showList.Sort(PetSortDecompoce);
                }
                break;
            case 3:
                {
                    showList = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetToUp();
                    showList.Sort(PetUpSort);
                    if (showList.Count == 0)
                    {
                        labNoPetTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(100592), UnitySingleton<DataManager>.Instance.GetString(UIPetUp.petConsume.petShowName));
                        objNopet.SetActive(true);
                    }
                }
                break;
        }
        _ShowPetData();
    }

    /// <summary>
    /// Puts the fighting pet first, then sorts by ascending quality, stars and level. The result
    /// depends on argument order when b is the fighting pet.
    /// </summary>
    public int PetSortDecompoce(PetData a, PetData b)
    {
        if (a.ID == curFightPetID && b.ID != curFightPetID)
        {
            return -1;
        }
        if (b.ID != curFightPetID && a.ID != curFightPetID)
        {
            if (a.Quality < b.Quality)
            {
                return -1;
            }
            else if (a.Quality == b.Quality)
            {
                if (a.startRank < b.startRank)
                {
                    return -1;
                }
                else if (a.startRank == b.startRank)
                {
                    if (a.level < b.level)
                    {
                        return -1;
                    }
                    else if (a.level == b.level)
                    {
                        return 0;
                    }
                }
            }
        }
        return 1;
    }
    /// <summary>
    /// Puts the fighting pet first, then sorts by descending quality, fight power and index.
    /// </summary>
    public int PetSort(PetData a, PetData b)
    {
        if (a.ID == curFightPetID && b.ID != curFightPetID)
        {
            return -1;
        }
        if (b.ID != curFightPetID && a.ID != curFightPetID)
        {
            if (a.Quality > b.Quality)
            {
                return -1;
            }
            else if (a.Quality == b.Quality)
            {
                if (a.GetFightPower() > b.GetFightPower())
                {
                    return -1;
                }
                else if (a.GetFightPower() == b.GetFightPower())
                {
                    if (a.Index > b.Index)
                    {
                        return -1;
                    }
                    else if (a.Index == b.Index)
                    {
                        return 0;
                    }
                }
            }
        }
        return 1;
    }
    /// <summary>
    /// 升级排序
    /// </summary>
    public int PetUpSort(PetData a, PetData b)
    {
        if (a.Quality > b.Quality)
        {
            return -1;
        }
        else if (a.Quality == b.Quality)
        {
            if (a.startRank > b.startRank)
            {
                return -1;
            }
            else if (a.startRank == b.startRank)
            {
                if (a.level > b.level)
                {
                    return -1;
                }
                else if (a.level == b.level)
                {
                    return 0;
                }
            }
        }
        return 1;
    }

    private void ShowNormalPetList(int sType)
    {
        // Showing the same type again does not rebuild the list; Hide resets the type to 0 so the
        // next show rebuilds it.
        if (sType == CurShowType)
        {
            return;
        }
        CurShowType = sType;
        RefreshAllData();     
    }

    public void SetItemCheck(int itemType = 1)
    {
        for (int i = 0; i < MaxItemNum; ++i)
        {
            itemShowList[i].SetCheck(itemType);
        }
    }

    public bool GetItemPetCanUseToUp(int pos)
    {
        if (pos >= 0 && pos < itemShowList.Length)
        {
            return itemShowList[pos].bCanUseToUp;
        }
        return false;
    }

    public uint GetItemPetID(int pos)
    {
        if (pos >= 0 && pos < itemShowList.Length)
        {
            return itemShowList[pos].GetPetID();
        }
        return 0;
    }

    private void _ShowPetData()
    {
        myWrap.maxIndex = 0;
        // The wrap content counts indices downward: item n sits at realIndex -n, so the range is
        // 1-Count..0.
        myWrap.minIndex = 1-showList.Count;
        // Both branches lay out rows from the top and fill from index 0; with fewer pets than
        // rows, the spare rows are hidden.
        if (showList.Count > MaxItemNum)
        {
            for (int j = 0; j < MaxItemNum; ++j)
            {
                itemShowList[j].transform.localPosition = new Vector3(0,-myWrap.itemSize*j , 0);
                SetPetItemData(j,j);
            }
            panelView.ResetPosition();
        }
        else
        {
            for (int j = 0; j < MaxItemNum; ++j)
            {
                itemShowList[j].transform.localPosition = new Vector3(0, -myWrap.itemSize * j, 0);
                if (j >= showList.Count)
                {
                    itemShowList[j].Hide();
                }
                else
                {
                    SetPetItemData(j,j);
                }
            }
            panelView.ResetPosition();
        }

    }
    /// <summary>
    /// 设置宠物保瑞与移植循环列表
    /// </summary>
    /// <param name="itemPos">item位置0-4</param>
    /// <param name="petPos">宠物列表数据</param>
    private void SetPetItemData(int itemPos, int petPos)
    {
        uint fightPetId = UnitySingleton<PlayerManager>.Instance.MainPlayer.petShowData.PetID;
        switch (CurShowType)
        {
            case 1:
                {
                    itemShowList[itemPos].SetData(0,showList[petPos], showList[petPos].ID != fightPetId, true, true);
                }
                break;
            case 2:
                {
                    itemShowList[itemPos].SetData(1, showList[petPos], false,false,false);
                }
                break;
            case 3:
                {
                    itemShowList[itemPos].SetDataToUp(showList[petPos]);
                }
                break;
        }
    }


    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // With at most five pets every row is already filled, so recycling callbacks are ignored.
        if (showList.Count < MaxItemNum + 1 || !bInit)
        {
            return;
        }
        if (go.name.StartsWith("Item_Pet"))
        {
            int nowPos = 0;
            int.TryParse(go.name.Replace("Item_Pet", string.Empty), out nowPos);
            // Positive indices lie above the first pet and have no data, so those rows are hidden.
            if (realIndex > 0)
            {
                itemShowList[nowPos - 1].Hide();
                return;
            }
            int realShowPos = Mathf.Abs(realIndex);
            if (showList.Count > realShowPos)
            {
                SetPetItemData(nowPos - 1, realShowPos);
            }
        }
    }
    /// <summary>
    /// 检测是否选中了
    /// </summary>
    public void CheckAllItemSelect(bool bShowSelect = true)
    {
        for (int i = 0; i < itemShowList.Length; ++i)
        {
            itemShowList[i].SetSelect(bShowSelect);
        }
    }
}
