using UnityEngine;
using System.Collections.Generic;
using MuGame;

/// <summary>
/// Panel for the pet's evolution forms: shows the selected form, its skills and lock state, and
/// sends unlock, evolve and switch requests.
/// </summary>
public class UIGenieEvolution : MonoBehaviour
{
    private const int MaxItemNum = 7;

    private UILabel labName;
    private UILabel labExp;
    private UIProgressBar expBar;
    private UILabel labCurStage;
    private UILabel labNextStage;
    private UILabel labCurFight;
    private UILabel labNextFight;
    private UILabel labLockTip;
    private bool bInit = false;
    /// <summary>
    /// Zero means no form is selected yet. _ShowMyEvoInfo skips redrawing when asked for the form
    /// already shown, so callers reset this to 0 to force a redraw.
    /// </summary>
    private uint CurShowEvoID = 0;			//当前显示的进化ID

    private uint CurPlayerUseEvoID = 0;		//玩家当前模型使用的进化ID

    /// <summary>
    /// Set from outside to select a form. FixedUpdate reads it once, redraws, then clears it. Zero
    /// means no request.
    /// </summary>
    public static uint WantShowEvoID = 0;

    private GameObject objExpInfo;
    private GameObject objLock;
    private GameObject objUnlock;

    private GameObject btnChangeEvo;
    private GameObject btnUp;
    private GameObject btnUnLock;

    private GameObject objUpRed;		//升阶红点
    private GameObject objFJRed;		//幻化红点
    private GameObject objUnLockRed;

    private ParticleSystem evoUpEffect;
    private ParticleSystem expUpEffect;

    private Item_GenieSkill[] skills = new Item_GenieSkill[6];
    private Item_UIModelShow itemModel;

    private List<GenieEvo> showList = new List<GenieEvo>();
    ItemGenieEvo[] items = new ItemGenieEvo[MaxItemNum];

    /// <summary>
    /// A nonzero value makes FixedUpdate reload the player's used form, redraw that form from
    /// scratch and then clear it.
    /// </summary>
    public static uint refreshID = 0;
    public static bool refreshUI = false;
    public static bool HaveRedTip
    {
        get { return haveEatRed || haveEveUpRed; }
    }
    public static bool showExpUpEffect = false;
    public static bool showEvoUpEffect = false;

    /// <summary>
    /// TryUpEvo sends a request only for 0, and TryUnlockEvo only for 4. Every other code gives a
    /// tip or does nothing, so this value must be set before the buttons are used.
    /// </summary>
    private int EvoUpErrorType = 0;     //0 正常,1 已经满级,2 未解锁条件等级不足,3 经验不足, 4 可以解锁
    private static bool haveEatRed = false; //附加的进化石有可以升级的
    private static bool haveEveUpRed = false;   //是否有进化可以升级

    //检查所有红点
    public static void CheckRed()
    {
        CheckUpRed();
        CheckEvoEatRed();
    }
    //检查附加经验石是否有吃的
    public static void CheckEvoEatRed()
    {
        haveEatRed = false;
        if (!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)EFunctionType.FT_GENIE))
        {
            return;
        }

        //进化经验石只要有没满道具,就能提示
        haveEatRed = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerGenieEvoGoods().Count > 0;
    }
    //检查进化是否有可以升级的
    public static void CheckUpRed()
    {
        haveEveUpRed = false;
        if (!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)EFunctionType.FT_GENIE))
        {
            return;
        }

        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        List<GenieEvo> evoList = UnitySingleton<DataManager>.Instance.GetGenieEvoList();
        for (int i = 0; i < evoList.Count; i++)
        {
            uint curLv = player.GetGenieEvoLv(evoList[i].ID);
            // Locked forms (level 0) and forms at max level cannot be evolved, so they never raise
            // the hint.
            if (curLv == 0 || curLv == evoList[i].GetEvoMaxLevel()) continue;

            uint needExp = evoList[i].GetUpNeedExp(curLv);
            if (player.GenieEvoExp >= needExp)
            {
                haveEveUpRed = true;
                break;
            }
        }
    }

    void InitComponent()
    {
        if (bInit) return;
        bInit = true;

        labName = gameObject.transform.FindChild("Label_Name").GetComponent<UILabel>();
        panelView = gameObject.transform.FindChild("Panels").GetComponent<UIScrollView>();
        uiPanel = panelView.GetComponent<UIPanel>();
        myWrap = panelView.GetComponent<UIMyWrapContent>();
        myWrap.InitThis();
        myWrap.onInitializeItem = OnInitializeItem;
        springP = panelView.GetComponent<SpringPanel>();

        for (int i = 0; i < MaxItemNum; i++)
        {
            items[i] = panelView.transform.FindChild("Item_Genie_" + (i + 1).ToString()).GetComponent<ItemGenieEvo>();
        }

        for (int i = 0; i < 6; i++)
        {
            skills[i] = gameObject.transform.FindChild("Skills/ItemGenieSkill" + (i + 1).ToString()).GetComponent<Item_GenieSkill>();
        }

        objLock = gameObject.transform.FindChild("ObjLock").gameObject;
        labLockTip = objLock.transform.FindChild("LabLockTIp").GetComponent<UILabel>();

        objUnlock = gameObject.transform.FindChild("ObjUnLock").gameObject;
        labCurStage = objUnlock.transform.FindChild("Lab_CurStage").GetComponent<UILabel>();
        labNextStage = objUnlock.transform.FindChild("Lab_NextStage").GetComponent<UILabel>();
        labCurFight = objUnlock.transform.FindChild("Lab_CurFight").GetComponent<UILabel>();
        labNextFight = objUnlock.transform.FindChild("Lab_NextFight").GetComponent<UILabel>();

        objExpInfo = gameObject.transform.FindChild("ObjEvoExpInfo").gameObject;
        labExp = objExpInfo.transform.FindChild("LabUpExp").GetComponent<UILabel>();
        expBar = objExpInfo.transform.FindChild("sliExp").GetComponent<UIProgressBar>();

        btnChangeEvo = gameObject.transform.FindChild("Btn_SetUseModel").gameObject;
        btnUnLock = gameObject.transform.FindChild("Btn_JS").gameObject;
        btnUp = gameObject.transform.FindChild("Btn_JH").gameObject;
        objUpRed = btnUp.transform.FindChild("sprRed").gameObject;
        objFJRed = gameObject.transform.FindChild("Btn_FJ/sprRed").gameObject;
        objUnLockRed = btnUnLock.transform.FindChild("sprRed").gameObject;

        itemModel = gameObject.transform.FindChild("ModelPos/MPos").GetComponent<Item_UIModelShow>();
        evoUpEffect = gameObject.transform.FindChild("ModelPos/Effeve_EveUp").GetComponent<ParticleSystem>();
        expUpEffect = gameObject.transform.FindChild("Effect_ExpUp").GetComponent<ParticleSystem>();
    }

    public void Show()
    {
        InitComponent();

        CheckRed();

        gameObject.SetActive(true);

        SetRedShow();

        // Cleared so that _ShowMyEvoInfo below always redraws, even if the same form was shown
        // last time.
        CurShowEvoID = 0;
        showList = UnitySingleton<DataManager>.Instance.GetGenieEvoList();
        CurPlayerUseEvoID = UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieUseEvoID;
        // The sort must run before the default pick and the scroll position are computed, because
        // both depend on list order.
        showList.Sort(SortGenie);

        uint chkID = showList[0].ID;

        //默认选择玩家最高的进化
        for (int i = showList.Count - 1; i >= 0; i--)
        {
            uint curLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetGenieEvoLv(showList[i].ID);
            if (curLv > 0 && curLv <= showList[i].MLevel)
            {
                chkID = showList[i].ID;
                break;
            }
        }

        _ShowMyEvoInfo(chkID);

        int startPos = 0;
        if (showList.Count > 0)
        {
            // Aims to leave the selected form about six rows into the visible page.
            int maxLoop = 6;	//一页中间那个
            int chkPos = FindIllusionInListPos(chkID);
            if (showList.Count > MaxItemNum && chkPos > 0)
            {
                // chkPos is 1-based. With 10 forms and the selection at index 9, chkPos is 10 and
                // startPos is 10 - 6 = 4. Short lists never scroll.
                startPos = (chkPos - maxLoop <= 0 ? 0 : chkPos - maxLoop);
            }
            ShowUIListData(startPos);
        }
    }

    //初始化红点显示
    void SetRedShow()
    {
        objUpRed.SetActive(haveEveUpRed);
        objFJRed.SetActive(haveEatRed);
    }

    public void Hide()
    {
        CurShowEvoID = 0;
        CurPlayerUseEvoID = 0;

        gameObject.SetActive(false);
    }

    private int SortGenie(GenieEvo gea, GenieEvo geb)
    {
        // Orders by SortIndex, then by ID.
        if (gea.SortIndex < geb.SortIndex) return -1;
        if (gea.SortIndex > geb.SortIndex) return 1;
        if (gea.ID == geb.ID) return 0;
        return gea.ID > geb.ID ? 1 : -1;
    }

    public void TryUpEvo()
    {
        switch (EvoUpErrorType)
        {
            case 0:
                MSGC2S_PET_EVOLUTION reqMsg = new MSGC2S_PET_EVOLUTION();
                reqMsg.nEvoID = CurShowEvoID;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(reqMsg));
                break;
            case 1:
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501522));
                break;
            case 3:
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501523));
                break;
        }
    }

    public void TryUnlockEvo()
    {
        switch (EvoUpErrorType)
        {
            case 2:
                break;
            case 4:
                MSGC2S_PET_EVOUNLOCK reqMsg = new MSGC2S_PET_EVOUNLOCK();
                reqMsg.nEvoID = CurShowEvoID;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(reqMsg));
                break;

        }
    }

    void _ShowMyEvoInfo(uint EvoID)
    {
        // Same-ID calls are no-ops. Force a refresh by zeroing CurShowEvoID first.
        if (CurShowEvoID == EvoID) return;

        CurShowEvoID = EvoID;

        // Reset here and then set by each branch below, so the code always matches the form on
        // screen.
        EvoUpErrorType = 0;

        GenieEvo info = UnitySingleton<DataManager>.Instance.GetGenieEvoInfo(EvoID);

        uint curLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetGenieEvoLv(EvoID);

        objExpInfo.SetActive(false);

        #region 模型显示
        if (info == null)
            return;
        {
            itemModel.ShowModel(info.ModelID, info.ModelPosY, info.ModelScale, 0, 3);
        }
        #endregion

        #region 文字显示
        labName.text = UnitySingleton<DataManager>.Instance.GetString(info.NameIndex);
        #endregion

        #region 技能显示
        for (int i = 0; i < 6; i++)
        {
            // There are six skill slots. Forms with fewer skills hide the unused ones, and any
            // beyond six are not shown.
            if (i < info.skills.Count)
            {
                skills[i].SetData(curLv, info.skills[i], info.NameIndex);
            }
            else
            {
                skills[i].Hide();
            }
        }
        #endregion

        #region 解锁文字属性显示
        bool isLock = !UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieEvoIsUnlock(EvoID);
        objLock.SetActive(isLock);
        objUnlock.SetActive(!isLock);

        btnChangeEvo.SetActive(!isLock);
        btnUnLock.SetActive(isLock);
        objUnLockRed.SetActive(false);
        btnUp.SetActive(!isLock);

        if (isLock)
        {
            labLockTip.text = UnitySingleton<DataManager>.Instance.GetString(info.UnLockIndex);
            //可解锁
            if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetGenieEvoLv(info.UnLockPreID) >= info.UnLockPreLv)
            {
                objUnLockRed.SetActive(true);
                EvoUpErrorType = 4;
            }
            else EvoUpErrorType = 2;

            objExpInfo.SetActive(false);
        }
        else
        {
            // The experience area appears only while the form is below max level.
            objExpInfo.SetActive(curLv < info.MLevel);

            //满级
            if (curLv >= info.MLevel)
            {
                EvoUpErrorType = 1;
                labNextFight.gameObject.SetActive(false);
                labNextStage.gameObject.SetActive(false);
                labCurFight.text = info.GetPropertyStr(EGOODS_ADDON_PRO.EGAP_PET_ATK, curLv);
                labCurStage.text = UnitySingleton<DataManager>.Instance.GetString(501521);
            }
            else
            {
                labNextFight.gameObject.SetActive(true);
                labNextStage.gameObject.SetActive(true);
                labCurFight.text = info.GetPropertyStr(EGOODS_ADDON_PRO.EGAP_PET_ATK, curLv);
                labCurStage.text = curLv.ToString();
                labNextFight.text = info.GetPropertyStr(EGOODS_ADDON_PRO.EGAP_PET_ATK, curLv + 1);
                labNextStage.text = (curLv + 1).ToString();

                objExpInfo.SetActive(true);
                uint upExp = UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieEvoExp;
                uint upLvExp =  info.GetUpNeedExp(curLv);
                // The bar fills by the shared evolution experience against this level's cost. For
                // example, 150 of 300 gives 0.5. When there is more experience than needed, the
                // ratio is above 1.
                expBar.value = (float)upExp / (float)upLvExp;
                if (upExp < upLvExp)
                {
                    EvoUpErrorType = 3; //经验不足
                    // NGUI color markup shows the current amount in red when it falls short.
                    labExp.text = "[ff0000]" + upExp.ToString() + "[-]" + "/" + upLvExp.ToString();
                }
                else
                {
                    labExp.text = upExp.ToString() + "/" + upLvExp.ToString();
                }
            }
        }
        #endregion
    }

    public void SendChangeMsg()
    {
        // Asking for the form already in use only shows a tip and sends nothing.
        if (CurShowEvoID == CurPlayerUseEvoID) 
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501534));
            return;
        }

        MSGC2S_PET_CHANGE_EVO reqMsg = new MSGC2S_PET_CHANGE_EVO();
        reqMsg.nModelID = CurShowEvoID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(reqMsg));
    }

    int FindIllusionInListPos(uint iID)
    {
        for (int i = 0; i < showList.Count; i++)
        {
            // The position returned is 1-based, and -1 means not found. Show relies on this
            // offset.
            if (showList[i].ID == iID) return i + 1;
        }

        return -1;
    }

    void CheckAllItem()
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            items[i].SetCheckState(CurShowEvoID);
        }
    }

    void ItemRefreshAll()
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            items[i].refreshMe(CurPlayerUseEvoID, CurShowEvoID);
        }
    }

    #region UIWrapContent List控制
    private UIScrollView panelView;
    private UIMyWrapContent myWrap;
    private UIPanel uiPanel;
    private SpringPanel springP;

    int curMoveNum;         //记录当前UIWrapConent滚动的数量
    /// <summary>
    /// Lays out the seven pooled rows starting from list position showItemPos. curMoveNum keeps
    /// that start so OnInitializeItem can map wrap indices back to list entries.
    /// </summary>
    void ShowUIListData(int showItemPos)
    {
        curMoveNum = showItemPos;
        // The wrap indices count down from showItemPos. With 10 forms and a start of 3, the range
        // is -6 to 3, which covers all 10 entries.
        myWrap.minIndex = 1 - showList.Count + showItemPos;

        myWrap.maxIndex = 0 + showItemPos;

        if (showList.Count > MaxItemNum)
        {
            for (int i = 0; i < MaxItemNum; i++)
            {
                items[i].gameObject.SetActive(true);
                items[i].transform.localPosition = new Vector3(0, -myWrap.itemSize * i, 0);

                // Near the end of the list the trailing rows keep their old data, since no entry
                // is left for them.
                if (i + showItemPos < showList.Count)
                    items[i].SetData(showList[i + showItemPos], this.CurPlayerUseEvoID, this.CurShowEvoID);
            }
            panelView.ResetPosition();
        }
        else
        {
            for (int i = 0; i < MaxItemNum; i++)
            {
                items[i].transform.localPosition = new Vector3(0, -myWrap.itemSize * i, 0);

                if (i >= showList.Count) items[i].Hide();
                else
                    items[i].SetData(showList[i], this.CurPlayerUseEvoID, this.CurShowEvoID);
            }
            panelView.ResetPosition();
        }

        // The panel position and clip are pinned after every rebuild. The spring is disabled so no
        // earlier scroll animation pulls the list back.
        uiPanel.transform.localPosition = new Vector3(421f, 236f, 0f);
        uiPanel.clipOffset = Vector2.zero;
        springP.enabled = false;
    }

    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        //数量小的时候,不进行滚动,什么都不做
        if (showList.Count < 8 || !bInit) return;

        if (go.name.StartsWith("Item_Genie_"))
        {
            int idx = 0;
            // Row objects are named Item_Genie_1 to Item_Genie_7, so the suffix minus one is the
            // slot in items.
            int.TryParse(go.name.Replace("Item_Genie_", string.Empty), out idx);

            // Real indices go downward as the list scrolls. A realIndex of -2 with curMoveNum 3
            // gives -5, which is list entry 5. Positive values lie above the first entry.
            int disPos = realIndex - curMoveNum;
            //超过了反方向的索引，直接跳过不显示
            if (disPos > 0)
            {
                items[idx - 1].gameObject.SetActive(false);
                return;
            }

            int chkPos = Mathf.Abs(disPos);

            if (showList.Count > chkPos)
            {
                items[idx - 1].SetData(showList[chkPos], this.CurPlayerUseEvoID, this.CurShowEvoID);
            }
        }
    }
    #endregion

    public void ShowHelp()
    {
        UnitySingleton<UIManager>.Instance.ShowHelp(UnitySingleton<DataManager>.Instance.GetString(501349), 100242, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// The static flags are set from outside this panel and are consumed here on the main thread,
    /// each one once.
    /// </summary>
    void FixedUpdate()
    {
        if (WantShowEvoID > 0)
        {
            _ShowMyEvoInfo(WantShowEvoID);
            CheckAllItem();
            WantShowEvoID = 0;
        }

        if(refreshID > 0)
        {
            CurShowEvoID = 0;
            CurPlayerUseEvoID = UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieUseEvoID;
            _ShowMyEvoInfo(refreshID);
            ItemRefreshAll();
            SetRedShow();
            refreshID = 0;
        }

        if (refreshUI)
        {
            refreshUI = false;

            // Redraws the same form with fresh player data. CurShowEvoID has to be zeroed or the
            // same-ID check would skip the redraw.
            uint lstShow = CurShowEvoID;
            CurPlayerUseEvoID = UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieUseEvoID;
            CurShowEvoID = 0;
            _ShowMyEvoInfo(lstShow);
            ItemRefreshAll();

            SetRedShow();
        }

        if (showEvoUpEffect)
        {
            showEvoUpEffect = false;
            evoUpEffect.Play();
        }

        if (showExpUpEffect)
        {
            showExpUpEffect = false;
            expUpEffect.Play();
        }
    }
}
