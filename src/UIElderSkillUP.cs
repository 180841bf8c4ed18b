using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Companion skill-upgrade panel: shows up to three enchant branches, checks level, prerequisite,
/// currency and item rules, lets the player pick an optional booster item, then asks the server to
/// level the selected branch.
/// </summary>
public class UIElderSkillUP : MonoBehaviour
{
    bool bInit = false;

    ItemElderEnchant[] itemEns = new ItemElderEnchant[3];

    /// <summary>
    /// Set from outside this class; any value above zero makes FixedUpdate refresh the levels and
    /// redraw the selected branch, then reset it to 0.
    /// </summary>
    public static int upSkillResult = 0;
    /// <summary>
    /// Set from outside: 1 drops the chosen booster and falls back to the base ratio, 2 opens the
    /// booster picker; FixedUpdate handles it on the main thread and clears it.
    /// </summary>
    public static int UpGoodState = 0;

    int curShowEnchant = 0;
    int curCheckPos = 0;

    UILabel labSkillName;
    UILabel labEnchantName;

    UILabel labCAffect;
    UILabel labNAffect;

    UILabel labUpNeed;
    UILabel labUpCost;

    UILabel labMyLilian;
    UISprite sprIcon;

    UILabel labSuccessRatio;

    GameObject btnUp;
    ItemElserSkillG  itemGood;
    ElderInfo ei;

    //无法升级类型，0没问题，1：等级不足，2，条件不符合，3：历练，4：无材料，5：满级了
    int ErrorType = 0;

    /// <summary>
    /// Success ratio in hundredths of a percent, so 8000 is 80% and the label shows CurUpRatio /
    /// 100.
    /// </summary>
    int CurUpRatio = 0;
    string strErrorTip = string.Empty;

    /// <summary>
    /// Recommended item for the next level, with its count and bonus ratio; UpSkill uses them to
    /// build the low-ratio warning.
    /// </summary>
    int reCommonStuff = 0;
    int reCommonCout = 0;
    int reCommonRatio = 0;

    //选择道具界面
    GameObject objChooseUpG;
    UIPanel uiSV;
    ItemElderChoseBook[] itemUB = new ItemElderChoseBook[5];
    int BaseUpRadio = 0;
    int UseUpGoodIndex = 0;

    /// <summary>
    /// Looks up child widgets by name once; the hierarchy must contain every named child or
    /// GetComponent fails on a null transform.
    /// </summary>
    void InitComponnet()
    {
        if (bInit)
            return;

        bInit = true;

        labSkillName = transform.FindChild("LabSName").GetComponent<UILabel>();
        labEnchantName = transform.FindChild("LabEnchantName").GetComponent<UILabel>();

        labCAffect = transform.FindChild("LabCurLvAffect").GetComponent<UILabel>();
        labNAffect = transform.FindChild("LabNextLvAffect").GetComponent<UILabel>();

        labUpNeed = transform.FindChild("LabUpNeed").GetComponent<UILabel>();
        labUpCost = transform.FindChild("LabUpCostLilian").GetComponent<UILabel>();
        labMyLilian = transform.FindChild("LabMyLilian").GetComponent<UILabel>();

        sprIcon = transform.FindChild("sprSIcon").GetComponent<UISprite>();
        labSuccessRatio = transform.FindChild("LabSusccesRatio").GetComponent<UILabel>();

        btnUp = transform.FindChild("Btn_Up").gameObject;

        itemGood = transform.FindChild("ItemEGoods").GetComponent<ItemElserSkillG>();

        for (int i = 0; i < 3; i++)
        {
            itemEns[i] = transform.FindChild("Item_Enchant" + (i + 1)).GetComponent<ItemElderEnchant>();
        }

        objChooseUpG = transform.FindChild("ObjUpGood").gameObject;
        uiSV = objChooseUpG.transform.FindChild("Pan").GetComponent<UIPanel>();

        for (int i = 0; i < 5; i++)
        {
            itemUB[i] = uiSV.transform.FindChild("Grid/Item_CBook" + (i + 1)).GetComponent<ItemElderChoseBook>();
        }
    }

    /// <summary>
    /// ct is 1-based (1..3) and matches the Item_EnchantN names; picking the slot already selected
    /// does nothing, so nothing is redrawn.
    /// </summary>
    void SetCheck(int ct)
    {
        if (ct == curCheckPos)
            return;

        curCheckPos = ct;

        for (int i = 0; i < 3; i++)
        {
            itemEns[i].SetCheck(ct == (i + 1));
            if ((i + 1) == ct)
            {
                curShowEnchant = itemEns[i].ElderEnchantID;
                ShowEnchantInfo(curShowEnchant, true);
            }
        }
    }

    public void Show(uint ElderID)
    {
        // Reset before loading so a booster from a previously shown companion is never sent with
        // this one.
        InitComponnet();

        curShowEnchant = 0;
        UseUpGoodIndex = 0;
        curCheckPos = 0;

        ei = null;

        ei = UnitySingleton<DataManager>.Instance.GetElderByEID(ElderID);
        if (ei == null)
            return;

        sprIcon.spriteName = ei.SkillIconName;
        labSkillName.text = UnitySingleton<DataManager>.Instance.GetString(ei.SkillName);

        // Slots beyond the companion's enchant count are hidden; GetOneEnchant takes a 1-based
        // slot.
        for (int i = 0; i < 3; i++)
        {
            if (i < ei.enchant.Count)
            {
                itemEns[i].SetData((int)ElderID, ei.GetOneEnchant(i + 1));
            }
            else
            {
                itemEns[i].Hide();
            }
        }

        ///先设置一个值
        SetCheck(1);
        this.gameObject.SetActive(true);
    }

    //刷新技能Lv显示
    // Only the rows Show filled; the ones past the elder's enchants hold none.
    void RefreshEnchantItem()
    {
        for (int i = 0; i < 3 && i < ei.enchant.Count; i++)
        {
            itemEns[i].RefreshLvData();
        }
    }

    /// <summary>
    /// NeedCZ false keeps the chosen booster across a redraw, which is what happens after a
    /// successful upgrade in FixedUpdate.
    /// </summary>
    void ShowEnchantInfo(int EnchantID, bool NeedCZ = true)
    {
        int curLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderEnchantLv((int)(ei.ElderID), EnchantID);

        reCommonStuff = 0;
        reCommonCout = 0;
        reCommonRatio = 0;

        if (NeedCZ)
            UseUpGoodIndex = 0;

        ///关闭附加道具信息,这个必须放在所有返回之前先执行
        CloseChooseUpGoodUI();

        //当前技能信息
        ElderEnchant tCEnchant = ei.GetEnchantLvInfo(EnchantID, curLv);
        // Level 0 has no current-level row, so a null is only treated as missing data when the
        // player already owns a level.
        if (tCEnchant == null && curLv > 0)
            return;

        strErrorTip = string.Empty;

        ElderEnchant tNEnchant = ei.GetEnchantLvInfo(EnchantID, curLv + 1);

        // ErrorType priority: a later failing check overwrites an earlier one, so the tip shown is
        // the last failing rule (currency over prerequisite over level). A branch with no row at
        // all has no level to go to, as a full one.
        if (tCEnchant == null && tNEnchant == null)
        {
            ErrorType = 5;
            return;
        }

        // At level 0 only the next level's row exists, so the name and max level are taken from
        // it.
        if (curLv == 0)
        {
            labCAffect.text = UnitySingleton<DataManager>.Instance.GetString(501040); //暂无本条特技路线
            labEnchantName.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501039),
            UnitySingleton<DataManager>.Instance.GetString(tNEnchant.NameIndex), curLv, tNEnchant.MaxLv);
        }   
        else
        {
            labEnchantName.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501039),
                     UnitySingleton<DataManager>.Instance.GetString(tCEnchant.NameIndex), curLv, tCEnchant.MaxLv);
            labCAffect.text = tCEnchant.GetEnchantLvDesc();
        }
       
        btnUp.SetActive(tNEnchant != null);

        // No next-level row means the branch is maxed; ErrorType 5 makes UpSkill show the
        // max-level tip instead of sending.
        if (tNEnchant == null)
        {
            itemGood.Hide();
            labSuccessRatio.text = string.Empty;
            CurUpRatio = 0;
            labUpNeed.text = string.Empty;
            labUpCost.text = ("0");
            labMyLilian.text = (GameCurrency.GetCurrency(EMoneyList.EML_LILIAN).ToString());
            labMyLilian.color = Color.white;
            labNAffect.text = UnitySingleton<DataManager>.Instance.GetString(100102);
            ErrorType = 5;
        }
        else
        {
            ErrorType = 0;
            BaseUpRadio = tNEnchant.BaseRatio;
            CurUpRatio = BaseUpRadio;
            reCommonStuff = tNEnchant.CommandIndex;
            labSuccessRatio.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501045),
                    (int)(BaseUpRadio / 100f));
            labNAffect.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(tNEnchant.DescID),
                tNEnchant.DesStr.Split('，'));

            string sshow = string.Empty;
            if (tNEnchant.NeedRoleLevel > 0)
            {
                ErrorType = UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel < tNEnchant.NeedRoleLevel ? 1 : 0;
                sshow += ErrorType == 1 ? "[ff0000]" + string.Format(UnitySingleton<DataManager>.Instance.GetString(501041), tNEnchant.NeedRoleLevel)
                    : "[00ff00]" + string.Format(UnitySingleton<DataManager>.Instance.GetString(501041), tNEnchant.NeedRoleLevel);
                sshow += "[-]\n";
                if (ErrorType == 1)
                    strErrorTip = string.Format(UnitySingleton<DataManager>.Instance.GetString(501052), tNEnchant.NeedRoleLevel);
            }

            if (tNEnchant.PreEnchantID > 0)
            {
                int pLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderEnchantLv((int)(ei.ElderID), tNEnchant.PreEnchantID);
                string str = ei.GetOneEnchantName(tNEnchant.PreEnchantID);
                // Keeps an earlier level failure when the prerequisite is met.
                ErrorType = pLv < tNEnchant.PreEnchantLv ? 2 : ErrorType;
                sshow += ErrorType == 2 ? "[ff0000]" + string.Format(UnitySingleton<DataManager>.Instance.GetString(501042), str, tNEnchant.PreEnchantLv)
                    : "[00ff00]" + string.Format(UnitySingleton<DataManager>.Instance.GetString(501042), str, tNEnchant.PreEnchantLv);
                if (ErrorType == 2)
                    strErrorTip = string.Format(UnitySingleton<DataManager>.Instance.GetString(501053), str, tNEnchant.PreEnchantLv);
                sshow += "[-]\n";
            }
            labUpNeed.text = sshow;

            labUpCost.text = (tNEnchant.NeedLiLian.ToString());

            uint mylilian = GameCurrency.GetCurrency(EMoneyList.EML_LILIAN);

            labMyLilian.text = mylilian.ToString();
            // Compared as uint; NeedLiLian must be non-negative for this test to hold.
            ErrorType = mylilian < tNEnchant.NeedLiLian ? 3 : ErrorType;

            if (ErrorType == 3)
            {
                strErrorTip = UnitySingleton<DataManager>.Instance.GetString(501054);
            }

            labMyLilian.color = ErrorType == 3 ? Color.red : Color.white;

            // Runs last so a missing required item (4) can still override the earlier result.
            DisposUpMatal(tNEnchant.elderUpG);
        }
    }

    //道具处理
    void DisposUpMatal(List<ElderUpGood> elderUpG)
    {
        //没有道具需求信息
        if (elderUpG.Count == 0)
        {
            itemGood.Hide();
        }
        else if (elderUpG.Count == 1)
        {
            ///仅有1各道具需求，直接显示
            itemGood.SetMustGoodData(elderUpG[0]);
            UseUpGoodIndex = elderUpG[0].GoodIndex;
            ErrorType = itemGood.isEnough == false ? 4 : ErrorType;
            labSuccessRatio.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501045),
                    (int)((BaseUpRadio + elderUpG[0].UpaDDStuffRatio) / 100f));
            CurUpRatio = BaseUpRadio + elderUpG[0].UpaDDStuffRatio;
        }
        else
        {
            // Only five picker slots exist; entries past the fifth are never offered.
            SetChooseUpGood(elderUpG);
            itemGood.SetUpGoodListData(elderUpG);
            for (int i = 0; i < elderUpG.Count; i++)
            {
                if (reCommonStuff == elderUpG[i].GoodIndex)
                {
                    reCommonRatio = elderUpG[i].UpaDDStuffRatio;
                    reCommonCout = elderUpG[i].UpStuffCount;
                }
            }

            // A booster kept from before the redraw stays selected only if it is still in this
            // level's list and the player still holds enough; otherwise the selection is cleared.
            if (UseUpGoodIndex > 0)
            {
                for (int i = 0; i < elderUpG.Count; i++)
                {
                    if (elderUpG[i].GoodIndex == UseUpGoodIndex)
                    {
                        uint gNum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(UseUpGoodIndex);
                        if (gNum >= elderUpG[i].UpStuffCount)
                        {
                            itemGood.SetUpGoodInfo(UseUpGoodIndex);
                            labSuccessRatio.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501045),
                                    (int)((BaseUpRadio + elderUpG[i].UpaDDStuffRatio) / 100f));
                            CurUpRatio = BaseUpRadio + elderUpG[i].UpaDDStuffRatio;
                            return;
                        }
                        break;
                    }
                }

                UseUpGoodIndex = 0;
            }
        }
    }

    ///选择附加道具成功率
    public void ClickCUG(int pos)
    {
        if (itemUB[pos - 1].isEnough)
        {
            UseUpGoodIndex = itemUB[pos - 1].curGoodIndex;
            itemGood.SetUpGoodInfo(UseUpGoodIndex);

            labSuccessRatio.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501045),
                                    (int)((BaseUpRadio + itemGood.upRadio) / 100f));
            CurUpRatio = BaseUpRadio + itemGood.upRadio;
            CloseChooseUpGoodUI();
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(itemUB[pos - 1].curGoodIndex, 0);
        }
    }

    void SetChooseUpGood(List<ElderUpGood> eug)
    {
        for (int i = 0; i < 5; i++)
        {
            if (i < eug.Count)
            {
                itemUB[i].SetData(eug[i]);
            }
            else
            {
                itemUB[i].Hide();
            }
        }
    }

    //显示道具选择
    public void ShowChooseUpGoodUI()
    {
        //位置
        uiSV.transform.localPosition = new Vector3(0f, -20f, 0f);
        uiSV.clipOffset = Vector2.zero;
        objChooseUpG.SetActive(true);

        //刷新选择背包
        for (int i = 0; i < 5; i++)
        {
            itemUB[i].RefreshCount();
        }
    }

    public void CloseChooseUpGoodUI()
    {
        objChooseUpG.SetActive(false);
    }

    /// <summary>
    /// Blocks the request on any recorded rule failure; 4 and 5 have their own tips, the rest use
    /// the tip built during validation.
    /// </summary>
    public void UpSkill()
    {
        if (ErrorType > 0)
        {
            switch (ErrorType)
            {
                case 4:
                    UnitySingleton<UIManager>.Instance.ShowNoGoodTip(UseUpGoodIndex, 0);
                    break;
                case 5:
                    UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System,
                    UnitySingleton<DataManager>.Instance.GetString(501051));
                    break;
                default:
                    UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, strErrorTip);
                    break;
            }

            return;
        }

        //有推荐道具且成功率低于80%时，先提示
        if (CurUpRatio < 8000 && reCommonStuff > 0)
        {
            string gName = UnitySingleton<GoodsManager>.Instance.GetGoodsName((uint)reCommonStuff, true);
            int rRatio = (int)((BaseUpRadio + reCommonRatio) / 100f);
            string strShow = string.Format(UnitySingleton<DataManager>.Instance.GetString(500102),
                            CurUpRatio / 100, gName, reCommonCout, rRatio);
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel,
                strShow, MessageDisposType.NULL, OnMessageEvent, null);
            return;
        }

        _SendUpSkillMsg();
    }

    void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (Event == EBtnType.OK)
        {
            _SendUpSkillMsg();
        }
    }

    void _SendUpSkillMsg()
    {
        MSGC2S_ELDER_POTENLEVELUP sendInfo = new MSGC2S_ELDER_POTENLEVELUP();
        sendInfo.nElderID = (int)ei.ElderID;
        sendInfo.nPotenID = curShowEnchant;
        // 0 means no booster.
        sendInfo.nStuffID = UseUpGoodIndex;

        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(sendInfo));
    }

    public void FixedUpdate()
    {
        if (UpGoodState > 0)
        {
            if (UpGoodState == 1)
            {
                UseUpGoodIndex = 0;
                labSuccessRatio.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501045),
                 (int)(BaseUpRadio / 100f));
                CurUpRatio = BaseUpRadio;
            }
            if (UpGoodState == 2)
            {
                ShowChooseUpGoodUI();
            }
            UpGoodState = 0;
        }

        if (upSkillResult > 0)
        {
            upSkillResult = 0;
            RefreshEnchantItem();
            ShowEnchantInfo(curShowEnchant, false);
        }
    }

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Item_Enchant1":
                SetCheck(1);
                break;
            case "Item_Enchant2":
                SetCheck(2);
                break;
            case "Item_Enchant3":
                SetCheck(3);
                break;
            default:
                if (btnName.StartsWith("Item_CBook"))
                    ClickCUG(int.Parse(btnName.Substring("Item_CBook".Length)));
                break;
        }
    }

    public void Hide()
    {
        // Clearing the position lets the next Show redraw slot 1 even if it was already selected.
        curCheckPos = 0;
        this.gameObject.SetActive(false);
    }
}
