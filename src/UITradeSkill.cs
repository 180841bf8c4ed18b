using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guild skill upgrade panel: a scrolling list of skills on the left and the selected skill's
/// detail with its upgrade cost on the right.
/// </summary>
public class UITradeSkill : MonoBehaviour
{
    private const int MaxItemNum = 4;
    private bool bInit;
    /// <summary>
    /// Set from outside to ask the next FixedUpdate to redraw that skill's detail and the list
    /// items; cleared once handled.
    /// </summary>
    public static int refreshID;
    /// <summary>
    /// Set from outside to select a skill; it is ignored when that skill is already shown, and
    /// always cleared after the check.
    /// </summary>
    public static int wantShowID;
    private UILabel labName;
    private UILabel labCpro;
    private UILabel labNPro;
    private UILabel labNowBase;
    private UILabel labCost;
    private UISprite sprIcon;
    private GameObject objRed;
    private List<TradeSkillInfo> showList = new List<TradeSkillInfo>();
    private Item_TradeSkill[] items = new Item_TradeSkill[4];
    public int CurShowSkillID;
    private int UpErrorType;
    private UIScrollView panelView;
    private UIMyWrapContent myWrap;
    private UIPanel uiPanel;
    private SpringPanel springP;
    private int curMoveNum;

    /// <summary>
    /// Fills the detail pane and sets UpErrorType, which TryToUp reads: 0 can upgrade, 1 above max
    /// level, 2 not enough contribution. An unknown ID leaves the previous detail and error type in
    /// place.
    /// </summary>
    private void ShowSkillDetail(int sID)
    {
        TradeSkillInfo info = UnitySingleton<TradeManager>.Instance.GetTradeSkillByID(sID);
        if (info == null)
        {
            return;
        }

        this.CurShowSkillID = sID;
        this.UpErrorType = 0;

        int lv = UnitySingleton<TradeManager>.Instance.GetTradeLevelInServer(info.Skillid);
        string bonusName = UnitySingleton<DataManager>.Instance.GetString(info.NameIndex);
        string skillName = UnitySingleton<DataManager>.Instance.GetString(info.SkillNameIndex);

        this.labName.text = skillName + "  LV." + lv;
        this.sprIcon.spriteName = info.IconName;

        uint fMoney = GameCurrency.GetCurrency(EMoneyList.EML_FAMILYCONT);
        this.labCpro.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501631), bonusName, UnitySingleton<TradeManager>.Instance.GetSkillPro(lv));
        this.labNowBase.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501633), bonusName, UnitySingleton<TradeManager>.Instance.GetTradeSkillBasePro(sID));
        // Stays 0 on the max-level branch, so the red dot below only shows when a next level has a
        // cost.
        long money = 0L;
        if (info.MaxLevel > lv)
        {
            money = UnitySingleton<TradeManager>.Instance.GetTradeSkillCost(info.Skillid, lv + 1);
            this.labNPro.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501632), bonusName, UnitySingleton<TradeManager>.Instance.GetSkillPro(lv + 1));
            // The cost is cast to int for the check; a value above int.MaxValue would wrap to a
            // negative number.
            if (!GameCurrency.GetCurrencyEnough(EMoneyList.EML_FAMILYCONT, (int)money))
            {
                // NGUI colour tags turn only the owned amount red, for example
                // "[ff0000]120[-]/300" when 120 is owned and 300 is needed.
                this.labCost.text = "[ff0000]" + fMoney + "[-]/" + money;
                this.UpErrorType = 2;
            }
            else
            {
                this.labCost.text = fMoney + "/" + money;
            }
        }
        else
        {
            this.UpErrorType = 1;
            this.labCost.text = fMoney + "/0";
            this.labNPro.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501632), bonusName, UnitySingleton<TradeManager>.Instance.GetSkillPro(lv));
        }
        this.objRed.SetActive((money > 0L) && GameCurrency.GetCurrencyEnough(EMoneyList.EML_FAMILYCONT, (int)money));
    }

    /// <summary>
    /// Acts on the state left by the last ShowSkillDetail; any error type other than 0, 1 or 2 does
    /// nothing.
    /// </summary>
    public void TryToUp()
    {
        switch (this.UpErrorType)
        {
            case 0:
                {
                    MSGC2S_FAMILY_UPGRADESKILL message2 = new MSGC2S_FAMILY_UPGRADESKILL();
                    message2.skillid = this.CurShowSkillID;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(message2));
                    return;
                }
            case 1:
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501051));
                return;

            case 2:
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501630));
                return;
        }
    }

    /// <summary>
    /// showItemPos is the first list entry placed in slot 0. The wrap range runs from 1 - Count +
    /// showItemPos to showItemPos, so with 6 skills and position 0 it is -5..0, meaning indices
    /// grow downward as negatives.
    /// </summary>
    private void ShowUIListData(int showItemPos)
    {
        this.curMoveNum = showItemPos;
        this.myWrap.minIndex = (1 - this.showList.Count) + showItemPos;
        this.myWrap.maxIndex = 0 + showItemPos;
        // With more than four skills all four slots stay active and recycle through
        // OnInitializeItem. A slot whose entry is past the end keeps its old data.
        if (this.showList.Count > 4)
        {
            for (int j = 0; j < 4; j++)
            {
                this.items[j].gameObject.SetActive(true);
                this.items[j].transform.localPosition = new Vector3(0f, (float)(-this.myWrap.itemSize * j), 0f);
                if ((j + showItemPos) < this.showList.Count)
                {
                    this.items[j].SetData(this.showList[j + showItemPos]);
                }
            }
            this.panelView.ResetPosition();
        }
        else
        {
            // Four or fewer skills: the extra slots are hidden and no recycling happens, matching
            // the Count >= 5 guard in OnInitializeItem.
            for (int i = 0; i < 4; i++)
            {
                this.items[i].transform.localPosition = new Vector3(0f, (float)(-this.myWrap.itemSize * i), 0f);
                if (i >= this.showList.Count)
                {
                    this.items[i].Hide();
                }
                else
                {
                    this.items[i].SetData(this.showList[i]);
                }
            }
            this.panelView.ResetPosition();
        }
        // These resets undo any scroll offset and spring motion left over from the previous view,
        // so the list starts at the top again. The panel position values are tuned to this layout.
        this.uiPanel.transform.localPosition = new Vector3(-150f, 115f, 0f);
        this.uiPanel.clipOffset = Vector2.zero;
        this.springP.enabled = false;
    }

    /// <summary>
    /// Wrap callback. Real indices are 0 or negative; the slot number comes from the object's name
    /// suffix (Item_TSkill_1..4 maps to items[0..3]). Positive offsets lie above the list and are
    /// hidden.
    /// </summary>
    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        if ((this.showList.Count >= 5) && this.bInit)
        {
            if (go.name.StartsWith("Item_TSkill_"))
            {
                int result = 0;
                // A name without a numeric suffix leaves result at 0, and items[-1] would then
                // throw.
                int.TryParse(go.name.Replace("Item_TSkill_", string.Empty), out result);
                int index = realIndex - this.curMoveNum;
                if (index > 0)
                {
                    this.items[result - 1].gameObject.SetActive(false);
                }
                else
                {
                    index = Mathf.Abs(index);
                    if (this.showList.Count > index)
                    {
                        this.items[result - 1].SetData(this.showList[index]);
                    }
                }
            }
        }
    }

    private void RefreshSKillItem()
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            this.items[i].RefreshMe();
        }
    }

    private void CheckSKillItem()
    {
        for (int i = 0; i < MaxItemNum; i++)
        {
            this.items[i].CheckMe(this.CurShowSkillID);
        }
    }

    /// <summary>
    /// Looks up children by name once. Show calls it before using any field, so it must run first.
    /// </summary>
    public void InitComponent()
    {
        if (!this.bInit)
        {
            this.bInit = true;

            Transform transform = base.transform.FindChild("ObjSkillInfo");
            this.labName = transform.FindChild("LabInfo").GetComponent<UILabel>();
            this.labCpro = transform.FindChild("LabProC").GetComponent<UILabel>();
            this.labNPro = transform.FindChild("LabProN").GetComponent<UILabel>();
            this.labNowBase = transform.FindChild("LabProT").GetComponent<UILabel>();
            this.labCost = transform.FindChild("LabCost").GetComponent<UILabel>();
            this.sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
            this.objRed = transform.FindChild("Btn_UpSkill/ObjRed").gameObject;

            this.panelView = base.transform.FindChild("PanelSkill").GetComponent<UIScrollView>();
            this.myWrap = this.panelView.GetComponent<UIMyWrapContent>();
            this.uiPanel = this.myWrap.GetComponent<UIPanel>();
            this.springP = this.myWrap.GetComponent<SpringPanel>();
            this.myWrap.InitThis();
            // The callback is hooked after InitThis, and bInit is already true, so calls made
            // while wrapping is set up are not ignored by the bInit check.
            this.myWrap.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeItem);
            for (int i = 0; i < 4; i++)
            {
                this.items[i] = this.panelView.transform.FindChild("Item_TSkill_" + (i + 1)).GetComponent<Item_TradeSkill>();
            }
        }
    }

    public void Show()
    {
        this.InitComponent();
        // The list is shared by reference with the config, not copied. SkillList[0] throws if the
        // config is empty.
        this.showList = UnitySingleton<TradeManager>.Instance.tradeConfig.tradeSkillList.SkillList;
        this.ShowSkillDetail(UnitySingleton<TradeManager>.Instance.tradeConfig.tradeSkillList.SkillList[0].Skillid);
        this.ShowUIListData(0);
        this.CheckSKillItem();
        base.gameObject.SetActive(true);
    }

    public void HIde()
    {
        this.CurShowSkillID = 0;
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Polled from FixedUpdate so that code outside this panel only has to set the static IDs.
    /// </summary>
    private void FixedUpdate()
    {
        if (refreshID > 0)
        {
            this.ShowSkillDetail(refreshID);
            this.RefreshSKillItem();
            refreshID = 0;
        }
        if (wantShowID > 0)
        {
            if (wantShowID != this.CurShowSkillID)
            {
                this.ShowSkillDetail(wantShowID);
                this.CheckSKillItem();
            }
            wantShowID = 0;
        }
    }
}
