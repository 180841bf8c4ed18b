using UnityEngine;

/// <summary>
/// One equipment row shared by several windows; curShowUI selects what extra info the row shows.
/// </summary>
public class Item_EQList : MonoBehaviour
{
    bool bInit = false;

    UILabel labName;
    UILabel labTip;
    GameObject objUpTip;

    Item_Good item;

    uint curGoodID = 0;
    GameObject objCheck;

    UILabel labSuitTip;
    int curShowUI = 0;

    //镶嵌用
    GameObject objInlay;
    GameObject[] objInlayStones = new GameObject[4];
    UISprite[] sprInlayT = new UISprite[4];

    //UIType: 1、强化，2、镶嵌，3、进阶，4、交易行，5、宝石转移
    void SetMyInlayShow(Goods gs, int EPos)
    {
        objInlay.SetActive(true);
        labTip.text = string.Empty;

        int hole = gs.GetInlayHoleNum();

        int curInlayNum = 0;
        //获取当前的石头
        InlayEInfo curEInfo = UnitySingleton<DataManager>.Instance.GetInlayStoneInfoByEquipPos(EPos);
        // Counts filled gem slots by checking the addon value mapped to each of the four
        // positions.
        for (int i = 0; i < 4; i++)
        {
            if (gs.GetAddValue((EGOODS_ADDON_PRO)UnitySingleton<DataManager>.Instance.GetInalyGoodServerValueByPos((int)(i + 1))) > 0)
                curInlayNum++;
        }

        for (int i = 0; i < 4; i++)
        {
            // Slots past the item's hole count are hidden; open slots without a stone show an
            // empty frame.
            if (hole <= i)
            {
                objInlayStones[i].SetActive(false);
            }
            else
            {
                objInlayStones[i].SetActive(true);
                sprInlayT[i].enabled = i < curInlayNum;

                if (i < curInlayNum)
                {
                    sprInlayT[i].spriteName = curEInfo.smallIcon;
                }
            }
        }
    }

    /// <summary>
    /// UI 3 needs quality 5 and star 1, UI 5 needs quality 5 and star 2, before any set info is
    /// shown; below that only the matching ineligible tip is shown and the name keeps no set
    /// prefix.
    /// </summary>
    void SetSuitTip(Goods gs, int quality, int star, int sID_1, int sID_2)
    {
        if (curShowUI == 3)
        {
            if (quality < 5 || star < 1)
            {
                labSuitTip.text = UnitySingleton<DataManager>.Instance.GetString(501750);
                return;
            }
        }
        else if (curShowUI == 5)
        {
            if (quality < 5 || star < 2)
            {
                labSuitTip.text = UnitySingleton<DataManager>.Instance.GetString(501751);
                return;
            }
        }

        int shouldSuitID = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_SUITID);
        // Builds the name from the current label so the "+level" suffix from SetData stays after
        // the set prefix.
        string gName = labName.text;
        labName.text = string.Empty;
        // A set ID matching neither sID_1 nor sID_2 leaves the name with no prefix.
        if (shouldSuitID > 0)
        {
            if (shouldSuitID == sID_1)
            {
                labName.text = UnitySingleton<DataManager>.Instance.GetString(501760);
            }
            else if (shouldSuitID == sID_2)
            {
                labName.text = UnitySingleton<DataManager>.Instance.GetString(501759);
            }
            labName.text += gName;
        }
        else
        {
            labName.text = gName;
        }

        if (curShowUI == 3)
        {
            if (shouldSuitID == 0)
            {
                labSuitTip.text = UnitySingleton<DataManager>.Instance.GetString(501752);
            }
            else
            {
                SuitInfo info = UnitySingleton<DataManager>.Instance.GetSuitInfoByID(shouldSuitID);
                // A missing set record leaves labSuitTip unchanged from the earlier text.
                if (info == null)
                    return;
                if (info.BaseTYPE == 1)
                {
                    int sCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameSuitCount(shouldSuitID);
                    labSuitTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501754), sCount, info.MaxSuitCount);
                    // Extra hint when the item already meets the star-2 threshold used by UI type
                    // 5.
                    if (quality >= 5 && star >= 2)
                        labSuitTip.text += "\n" + UnitySingleton<DataManager>.Instance.GetString(501765);
                }
            }
        }

        if (curShowUI == 5)
        {
            if (shouldSuitID == 0)
            {
                labSuitTip.text = UnitySingleton<DataManager>.Instance.GetString(501755);
            }
            else
            {
                SuitInfo info = UnitySingleton<DataManager>.Instance.GetSuitInfoByID(shouldSuitID);
                if (info == null)
                    return;

                if (info.BaseTYPE == 1)
                {
                    labSuitTip.text = UnitySingleton<DataManager>.Instance.GetString(501753);
                }
                else if (info.BaseTYPE == 2)
                {
                    int sCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameSuitCount(shouldSuitID);
                    labSuitTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501754), sCount, info.MaxSuitCount);
                }
            }
        }
    }

    void InitComponent()
    {
        if (bInit)
            return;

        bInit = true;

        objCheck = transform.FindChild("check").gameObject;
        item = transform.FindChild("Item_Goods").GetComponent<Item_Good>();
        objUpTip = transform.FindChild("_Label_ETip").gameObject;
        labTip = transform.FindChild("Lab_Tip").GetComponent<UILabel>();
        labSuitTip = transform.FindChild("Lab_SuitTip").GetComponent<UILabel>();
        labName = transform.FindChild("Labe_Name").GetComponent<UILabel>();

        objInlay = transform.FindChild("Inlay").gameObject;
        for (int i = 0; i < 4; i++)
        {
            objInlayStones[i] = objInlay.transform.FindChild("InayStone" + (i + 1)).gameObject;
            sprInlayT[i] = objInlayStones[i].transform.FindChild("SprInlay").GetComponent<UISprite>();
        }
    }
    ///设置界面类型

    public void SetUIType(int sType)
    {
        curShowUI = sType;
    }

    public void SetCheck(bool iCheck)
    {
        if(objCheck!=null)
            objCheck.SetActive(iCheck);
    }

    public void SetCheck(uint id)
    {
        if (objCheck != null)
            objCheck.SetActive(curGoodID == id);
    }
    public uint GetGoodID()
    {
        return curGoodID;
    }

    /// <summary>
    /// curCheck is the good ID to mark as selected; a null item or a missing goods record leaves
    /// the row unchanged.
    /// </summary>
    public void SetData(Goods gs, uint curCheck)
    {
        InitComponent();

        if (gs == null)
            return;

        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(gs.OrgName);
        if (gd == null)
            return;

        item.SetData(gs, 0, false);
        curGoodID = gs.ID;

        labName.text = gd.GetName(true);
        int upLvnum = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL);
        if (upLvnum > 0)
            labName.text += " +" + upLvnum.ToString();

        // The upgrade hint appears only in the enhancement view (type 1).
        objUpTip.SetActive(curShowUI == 1);

        ///显示镶嵌
        if (curShowUI == 2)
        {
            SetMyInlayShow(gs, (int)gd.EquipPos);
        }
        else
        {
            objInlay.SetActive(false);
        }

        ///判断Suit
        if (curShowUI == 3 || curShowUI == 5)
        {
            SetSuitTip(gs, gd.Quality, gd.StarLv, gd.SuitID1, gd.SuitID2);
        }
        else
        {
            labSuitTip.text = string.Empty;
        }

        SetCheck(curCheck);

        labTip.text = string.Empty;
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        curGoodID = 0;
        this.gameObject.SetActive(false);
    }

    void OnClick()
    {
        // Selection is handed over through a static read by the list window, not by a direct call.
        UIEquipmentList.WantPutInGoodID = curGoodID;
    }

    /// <summary>
    /// Reloads the item by ID so enhancement and gem changes show; rows with no item are skipped.
    /// </summary>
    public void RefreshItem(uint curCheckID)
    {
        if (curGoodID > 0)
        {
            Goods gs = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipmentByID(curGoodID);
            SetData(gs, curCheckID);
        }
    }
}
