using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Daily activity tab: a goal list recycled over 7 slots, plus up to 4 tier rewards along a
/// progress bar.
/// </summary>
public class UITradeTarget : MonoBehaviour
{
    private const int MaxItemNum = 7;
    /// <summary>
    /// Set to have the next FixedUpdate refresh the rows and the tier rewards; cleared once done.
    /// </summary>
    public static bool bRefreshData;
    private bool bInit;
    private Item_TradeTarget[] items = new Item_TradeTarget[7];
    private UISlider sliReward;
    private Item_TradeVitalityReward[] rewards = new Item_TradeVitalityReward[4];
    private UILabel labCurPoint;
    private UIScrollView panelView;
    private UIMyWrapContent myWrap;
    private SpringPanel springP;
    private List<VitalityInfo> showList;
    private static bool _haveRewrdCanGet;
    public static bool RefreshRedTip;

    private void InitComponent()
    {
        if (!this.bInit)
        {
            this.bInit = true;
            this.labCurPoint = base.transform.FindChild("Lab_CurActive").GetComponent<UILabel>();
            this.sliReward = base.transform.FindChild("ProgressDegree").GetComponent<UISlider>();
            this.panelView = base.transform.FindChild("PanelAcitve").GetComponent<UIScrollView>();
            this.myWrap = this.panelView.GetComponent<UIMyWrapContent>();
            this.springP = this.panelView.GetComponent<SpringPanel>();
            for (int j = 0; j < 7; j++)
            {
                this.items[j] = this.panelView.transform.FindChild("Item_TradeTarget_" + (j + 1)).GetComponent<Item_TradeTarget>();
            }
            for (int i = 0; i < 4; i++)
            {
                this.rewards[i] = base.transform.FindChild("DegreeReward" + (i + 1)).GetComponent<Item_TradeVitalityReward>();
            }
            this.myWrap.InitThis();
            this.myWrap.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeItem);
        }
    }

    public void Show()
    {
        this.InitComponent();
        base.gameObject.SetActive(true);
        this.showList = UnitySingleton<TradeManager>.Instance.vitalityConfig;
        this._ShowMyUID();
    }

    public void Hide()
    {
        base.gameObject.SetActive(false);
    }

    private void _ShowMyUID()
    {
        this.ShowUIListData();
        this.ShowStageInfo();
    }

    private void ShowStageInfo()
    {
        // The current points divided by the maximum, for example 30 / 120 = 0.25 of the bar; an
        // empty bar when there is no maximum.
        int max = UnitySingleton<TradeManager>.Instance.CurGameMaxVitality;
        this.sliReward.value = max > 0 ? (1f * UnitySingleton<TradeManager>.Instance.CurGameVitality) / max : 0f;
        this.labCurPoint.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(100437), UnitySingleton<TradeManager>.Instance.CurGameVitality);
        // All tiers are hidden first, so a tier missing from vitalityStage stays hidden.
        for (int i = 0; i < 4; i++)
        {
            this.rewards[i].Hide();
        }
        for (int j = 0; j < UnitySingleton<TradeManager>.Instance.vitalityStage.Count; j++)
        {
            int index = UnitySingleton<TradeManager>.Instance.vitalityStage[j].Index;
            // Stage Index is 1-based; a stage past the four reward slots is not shown.
            if (index < 1 || index > this.rewards.Length)
            {
                continue;
            }
            this.rewards[index - 1].SetData(UnitySingleton<TradeManager>.Instance.vitalityStage[j]);
        }
    }

    /// <summary>
    /// With more than 7 goals the slots recycle over the range 1 - Count..0; otherwise unused slots
    /// are hidden.
    /// </summary>
    private void ShowUIListData()
    {
        if (this.showList.Count > 7)
        {
            this.myWrap.maxIndex = 0;
            this.myWrap.minIndex = (1 - this.showList.Count) + 0;
            for (int j = 0; j < 7; j++)
            {
                this.items[j].SetData(this.showList[j]);
                this.items[j].transform.localPosition = new Vector3(0f, (float)(-this.myWrap.itemSize * j), 0f);
            }
            this.panelView.ResetPosition();
            bRefreshData = true;
        }
        else
        {
            this.myWrap.minIndex = 1 - this.showList.Count;
            for (int i = 0; i < 7; i++)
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
    }

    /// <summary>
    /// Unlike the skill list, this uses realIndex directly with no scroll offset. The slot comes
    /// from the name suffix Item_TradeTarget_1..7.
    /// </summary>
    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        if ((this.showList.Count >= 8) && this.bInit)
        {
            if (go.name.StartsWith("Item_TradeTarget_"))
            {
                int result = 0;
                int.TryParse(go.name.Replace("Item_TradeTarget_", string.Empty), out result);
                if (realIndex > 0)
                {
                    this.items[result - 1].gameObject.SetActive(false);
                }
                else
                {
                    realIndex = Mathf.Abs(realIndex);
                    if (this.showList.Count > realIndex)
                    {
                        this.items[result - 1].SetData(this.showList[realIndex]);
                    }
                }
            }
        }
    }

    private void RefreshAllItem()
    {
        for (int i = 0; i < 7; i++)
        {
            this.items[i].ShowVitalityPro();
        }
    }

    public static bool HaveRewardCanGet
    {
        get
        {
            return _haveRewrdCanGet;
        }
        set
        {
            _haveRewrdCanGet = value;
        }
    }

    /// <summary>
    /// True when any tier that has a reward is in state 0; tiers with GoodIndex 0 are skipped.
    /// </summary>
    public static void CheckHaveDayVitalityReward()
    {
        HaveRewardCanGet = false;
        for (int i = 0; i < UnitySingleton<TradeManager>.Instance.vitalityStage.Count; i++)
        {
            if (UnitySingleton<TradeManager>.Instance.vitalityStage[i].areward.GoodIndex != 0)
            {
                int vitalityStageState = UnitySingleton<TradeManager>.Instance.GetVitalityStageState(UnitySingleton<TradeManager>.Instance.vitalityStage[i].Index);
                if (vitalityStageState == 0)
                {
                    HaveRewardCanGet = true;
                    break;
                }
            }
        }
    }

    private void FixedUpdate()
    {
        if (this.bInit)
        {
            if (bRefreshData)
            {
                bRefreshData = false;
                this.RefreshAllItem();
                this.ShowStageInfo();
            }
        }
    }
}
