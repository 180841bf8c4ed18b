using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Rune list built from MaxItemNum reused rows inside a wrap content, sorted and refreshed through
/// static flags.
/// </summary>
public class UITotemList : MonoBehaviour {

    bool bInit = false;
    public static bool bRefreshRuneData = false;
    public static bool bRefreshRuneCount = false;
    UIScrollView panelView;
    UIMyWrapContent myWrap;
    SpringPanel springP;
    Item_TRune[] Items = new Item_TRune[MaxItemNum];

    UILabel labHave, labEquip, labTypeTip;
    GameObject objUp, objDown;
    GameObject btnGLottery, btnBackM;

    int curShowListType = 0;
    const int MaxItemNum = 6;
    bool bRefreshData = false;

    List<MyTotemRuneInfo> showList = new List<MyTotemRuneInfo>();
    List<int> NowCannotEquipProList = new List<int>();

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;

        panelView = transform.FindChild("Panel_Totem").GetComponent<UIScrollView>();
        myWrap = panelView.GetComponent<UIMyWrapContent>();
        myWrap.onInitializeItem = OnInitializeItem;
        myWrap.InitThis();
        springP = myWrap.GetComponent<SpringPanel>();

        for (int i = 0; i < MaxItemNum; i++)
        {
            Items[i] = myWrap.transform.FindChild("Item_Totem" + (i + 1)).GetComponent<Item_TRune>();
        }

        objUp = transform.FindChild("SpriteUp").gameObject;
        objDown = transform.FindChild("SpriteDown").gameObject;

        labHave = transform.FindChild("Label_Have").GetComponent<UILabel>();
        labEquip = transform.FindChild("Label_EquipN").GetComponent<UILabel>();
        labTypeTip = transform.FindChild("LabTip").GetComponent<UILabel>();

        btnGLottery = transform.FindChild("Btn_GoLotter").gameObject;
        btnBackM = transform.transform.FindChild("Btn_BackMI").gameObject;
    }

    public void ShowRuneList(int type, bool forceShow=false)
    {
        // The same list type is not rebuilt unless forceShow is set.
        if (curShowListType == type && !forceShow)
            return;

        InitComponent();

        gameObject.SetActive(true);
        curShowListType = type;

        btnGLottery.SetActive(type == 1);
        btnBackM.SetActive(type == 1 && UIMyTotem.CurSelectRuneID > 0);

        int strID = curShowListType != 4 ? 501550 : 501551;

        labTypeTip.text = UnitySingleton<DataManager>.Instance.GetString(strID);

        _SetOtherData();

        switch (curShowListType)
        {
            //符文类型
            case 1:
                NowCannotEquipProList.Clear();
                // Replaces the list that was just cleared; _SortInAll reads it, so it must be
                // filled before sorting.
                NowCannotEquipProList = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetRuneCanNotEquipType(UIMyTotem.CurSelectRuneID);

                showList = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerRuneList(UIMyTotem.CurSelectRuneID);
                showList.Sort(_SortInAll);
                break;
            case 2:
            case 3:
                NowCannotEquipProList.Clear();
                showList = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerRuneList(0);
                showList.Sort(_SortInAll);
                break;
            case 4:
                NowCannotEquipProList.Clear();
                showList = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerRuneList(0).FindAll(r => !r.IsEquip);
                showList.Sort(_SortForUp);
                break;
        }

        ShowUIData();
    }

    void _SetOtherData()
    {
        if (curShowListType != 4)
        {
            labHave.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(103015), UnitySingleton<PlayerManager>.Instance.MainPlayer.curHaveRuneNum())
                + "/" + UnitySingleton<PlayerManager>.Instance.MainPlayer.m_CurTotemRuneSpace.ToString();
            labEquip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(103016), UnitySingleton<PlayerManager>.Instance.MainPlayer.curUseRuneNum());
        }
    }

    /// <summary>
    /// Order: the exp rune first, then higher quality, higher level, more exp, lower index.
    /// </summary>
    int _SortForUp(MyTotemRuneInfo mtA, MyTotemRuneInfo mtB)
    {
        if (mtA.TotemRuneIndex == OtherSetting.ExpRuneIndex && mtB.TotemRuneIndex != OtherSetting.ExpRuneIndex)
        {
            return -1;
        }
        else if (mtB.TotemRuneIndex == OtherSetting.ExpRuneIndex && mtA.TotemRuneIndex != OtherSetting.ExpRuneIndex)
        {
            return 1;
        }

        if (mtA.RuneQuality > mtB.RuneQuality)
            return -1;
        if (mtB.RuneQuality > mtA.RuneQuality)
            return 1;

        if (mtA.TotemRuneLevel > mtB.TotemRuneLevel)
            return -1;
        if (mtA.TotemRuneLevel < mtB.TotemRuneLevel)
            return 1;
        if (mtA.TotemRuneExp > mtB.TotemRuneExp)
            return -1;
        if (mtA.TotemRuneExp < mtB.TotemRuneExp)
            return 1;

        if (mtA.TotemRuneIndex < mtB.TotemRuneIndex)
            return -1;
        if (mtA.TotemRuneIndex > mtB.TotemRuneIndex)
            return 1;

        return 0;
    }

    /// <summary>
    /// Order: rune properties that cannot be equipped go last, then equipped, higher quality,
    /// higher level, lower index.
    /// </summary>
    int _SortInAll(MyTotemRuneInfo mtA, MyTotemRuneInfo mtB)
    {
        bool bA = NowCannotEquipProList.Contains(mtA.RuneProID);
        bool bB = NowCannotEquipProList.Contains(mtB.RuneProID);

        if (bA && !bB)
            return 1;
        else if (!bA)
        {
            if (bB)
                return -1;
        }

        if (mtA.IsEquip && !mtB.IsEquip)
            return -1;
        if (!mtA.IsEquip && mtB.IsEquip)
            return 1;

        if (mtA.RuneQuality > mtB.RuneQuality)
            return -1;
        if (mtB.RuneQuality > mtA.RuneQuality)
            return 1;

        if (mtA.TotemRuneLevel > mtB.TotemRuneLevel)
            return -1;
        if (mtA.TotemRuneLevel < mtB.TotemRuneLevel)
            return 1;

        if (mtA.TotemRuneIndex < mtB.TotemRuneIndex)
            return -1;
        if (mtA.TotemRuneIndex > mtB.TotemRuneIndex)
            return 1;

        return 0;
    }

    public void Hide()
    {
        curShowListType = 0;
        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (!bInit)
            return;
        if (bRefreshData)
        {
            myWrap.WrapContentForce();
            bRefreshData = false;
        }

        if (bRefreshRuneData)
        {
            UpdateRunedata();
            bRefreshRuneData = false;
        }

        if (bRefreshRuneCount)
        {
            _SetOtherData();
            bRefreshRuneCount = false;
        }

        // Scroll arrows are checked every 30 frames, not every tick.
        if (Time.frameCount % 30 == 0)
            OnDragNotification();
    }

    void OnDragNotification()
    {
        //showList中始终按顺序，minIndex只有0和负
        if (myWrap != null && myWrap.minIndex < 1 - MaxItemNum)
        {
            if (!objUp.activeSelf)
            {
                Vector3 vt = panelView.transform.localPosition;
                if (vt.y > 173)
                {
                    objUp.SetActive(true);
                }
            }
            else
            {
                Vector3 vt = panelView.transform.localPosition;
                if (vt.y <= 177)
                {
                    objUp.SetActive(false);
                }
            }

            if (objDown.activeSelf)
            {
                Vector3 vt = panelView.transform.localPosition;
                if (vt.y >= 264)
                {
                    objDown.SetActive(false);
                }
            }
            else
            {
                Vector3 vt = panelView.transform.localPosition;
                if (vt.y < 271)
                {
                    objDown.SetActive(true);
                }
            }
        }
    }

    void UpdateRunedata()
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            Items[i].RefreshData();
        }

        _SetOtherData();
    }

    void ShowUIData()
    {
        // More rows than slots: wrapping turns on with indices from 0 down to 1 - Count, so for 10
        // runes minIndex = -9.
        if (curShowListType != 4 && showList.Count > MaxItemNum)
        {
            myWrap.maxIndex = 0;
            myWrap.minIndex = 1 - showList.Count;
            myWrap.enabled = true;
            objDown.SetActive(true);
            objUp.SetActive(false);
            for (int i = 0; i < MaxItemNum; i++)
            {
                Items[i].gameObject.SetActive(true);
                Items[i].transform.localPosition = new Vector3(0, -myWrap.itemSize * i, 0);
                Items[i].SetData(showList[i], curShowListType, -i, !NowCannotEquipProList.Contains(showList[i].RuneProID));
            }
            panelView.ResetPosition();
            // The forced rewrap waits for the next FixedUpdate, after ResetPosition.
            bRefreshData = true;
        }
        else
        {
            // Six or fewer rows: wrapping is off and extra rows are hidden.
            myWrap.minIndex = 1 - showList.Count;
            objDown.SetActive(false);
            objUp.SetActive(false);
            myWrap.enabled = false;

            for (int i = 0; i < MaxItemNum; i++)
            {
                Items[i].transform.localPosition = new Vector3(0, -myWrap.itemSize * i, 0);

                if (i >= showList.Count)
                {
                    Items[i].Hide();
                }
                else {
                    Items[i].SetData(showList[i], curShowListType, -i, !NowCannotEquipProList.Contains(showList[i].RuneProID));
                }
            }

            panelView.ResetPosition();
        }
    }

    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Skips work unless the list is longer than the slots, matching when wrapping is on.
        if (showList.Count < MaxItemNum + 1 || !bInit)
            return;

        if (go.name.StartsWith("Item_Totem"))
        {
            int index = 0;
            // The slot number comes from the object name, so "Item_Totem3" maps to Items[2].
            int.TryParse(go.name.Replace("Item_Totem", string.Empty), out index);

            //这里更新数据时候处理
            if (realIndex > 0)
            {
                Items[index - 1].gameObject.SetActive(false);
                return;
            }

            int lastIndex = Items[index - 1].RealIndex;
            if (realIndex == 0)
            {
                objUp.SetActive(false);
            }
            else if (lastIndex == 0)
            {
                objUp.SetActive(true);
            }

            if (realIndex == myWrap.minIndex)
            {
                objDown.SetActive(false);
            }
            else if (lastIndex == myWrap.minIndex)
            {
                objDown.SetActive(true);
            }


            // Index -n maps to showList[n].
            int nowIndex = Mathf.Abs(realIndex);
            if (showList.Count > nowIndex)
            {
                Items[index - 1].SetData(showList[nowIndex], curShowListType, realIndex, !NowCannotEquipProList.Contains(showList[nowIndex].RuneProID));
            }
        }
    }

    /// <summary>
    /// The id of the rune the row of that place shows (0 for the first row); 0 for none.
    /// </summary>
    public int GetRuneID(int row)
    {
        int index = -Items[row].RealIndex;
        return index < showList.Count ? showList[index].TotemRuneID : 0;
    }

    public void GoToLottery()
    {
        UILottery.wantShowType = LotteryType.TOTEM_LOTTERY;
        UIManager.SetUIReOpenData(UI_ID_NAME.UITotem, UI_ID_NAME.UILottery, null);
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UILottery);
    }
}
