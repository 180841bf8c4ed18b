using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel for the daily and total recharge and spending tier events; one instance shows whichever of
/// the four types is selected.
/// </summary>
public class UIRecActives : MonoBehaviour
{
	private bool bInit;

	private UILabel labActiveTime;

	private const int MaxItemNum = 5;

	public static MSGS2C_PRE_CUMURECHARGE UIDayCumu;

	public static MSGS2C_PRE_CUMURECHARGE UITotalCumu;

	public static MSGS2C_PRE_CUMUCOST UIDayCost;

	public static MSGS2C_PRE_CUMUCOST UITotalCost;

	/// <summary>
	/// Current recharged or spent amount for the shown event, passed to each row to compare against
	/// its tier threshold.
	/// </summary>
	private uint curAcitveNum;

	private UIRecAcitve_Type curShowType;

	/// <summary>
	/// Set from outside to the UIRecAcitve_Type value whose data changed; FixedUpdate rebuilds only
	/// if it matches the shown type and then clears it.
	/// </summary>
	public static int refreshType;

	private static int gerRewardID;

	private static int getRewardType;

	private static bool bRewardIsGet;

	public static bool bDayCumuRed;

	public static bool bTCumuRed;

	public static bool bDayCostRed;

	public static bool bTCostRed;

	public static uint NewRechargeNum;

	private UIScrollView panelView;

	private UIPanel uPanel;

	private UIMyWrapContent myWrap;

	private SpringPanel springP;

	private List<AccumulateInfo> showList = new List<AccumulateInfo>();

	private Item_RecActive[] items = new Item_RecActive[5];

	private bool bTimeGo;

	private uint EndTime;

	private float useTime = 1f;

	/// <summary>
	/// True if any of the six events, tier or ranking, has data.
	/// </summary>
	public static bool HaveRecActive
	{
		get
		{
			return UIRecActives.UIDayCumu != null || UIRecActives.UITotalCumu != null || UIRecActives.UIDayCost != null || UIRecActives.UITotalCost != null || UIRecARank.rechargeRankMsg != null || UIRecARank.costRankMsg != null;
		}
	}

	/// <summary>
	/// Records a claimed tier for the next FixedUpdate to apply, since the claim reply can come in
	/// while the panel is not updating.
	/// </summary>
	public static void SetRewardIsGet(int gType, int gID)
	{
		UIRecActives.gerRewardID = gID;
		UIRecActives.getRewardType = gType;
		UIRecActives.bRewardIsGet = true;
	}

	public static bool HaveRedTip
	{
		get
		{
			return UIRecActives.bDayCumuRed || UIRecActives.bTCumuRed || UIRecActives.bDayCostRed || UIRecActives.bTCostRed;
		}
	}

	public static void CheckAllRed()
	{
		UIRecActives.CheckDayCostRed();
		UIRecActives.CheckDayCumuRed();
		UIRecActives.CheckTCumuRed();
		UIRecActives.CheckTCostRed();
	}

	/// <summary>
	/// A tier needs a dot when it is unclaimed (flag 0) and the running total has reached its
	/// threshold; one such tier is enough.
	/// </summary>
	public static void CheckDayCumuRed()
	{
		UIRecActives.bDayCumuRed = false;
		if (UIRecActives.UIDayCumu == null || UIRecActives.UIDayCumu.Info == null)
		{
			return;
		}
		for (int i = 0; i < UIRecActives.UIDayCumu.Info.Length; i++)
		{
			if (UIRecActives.UIDayCumu.Info[i].flag == 0 && UIRecActives.UIDayCumu.nTotalRecharge >= UIRecActives.UIDayCumu.Info[i].nNeedRecharge)
			{
				UIRecActives.bDayCumuRed = true;
				break;
			}
		}
	}

	public static void CheckTCumuRed()
	{
		UIRecActives.bTCumuRed = false;
		if (UIRecActives.UITotalCumu == null || UIRecActives.UITotalCumu.Info == null)
		{
			return;
		}
		for (int i = 0; i < UIRecActives.UITotalCumu.Info.Length; i++)
		{
			if (UIRecActives.UITotalCumu.Info[i].flag == 0 && UIRecActives.UITotalCumu.nTotalRecharge >= UIRecActives.UITotalCumu.Info[i].nNeedRecharge)
			{
				UIRecActives.bTCumuRed = true;
				break;
			}
		}
	}

	public static void CheckDayCostRed()
	{
		// Spending tiers reuse nNeedRecharge as their threshold and compare it against
		// nTotalCostGem.
		UIRecActives.bDayCostRed = false;
		if (UIRecActives.UIDayCost == null || UIRecActives.UIDayCost.Info == null)
		{
			return;
		}
		for (int i = 0; i < UIRecActives.UIDayCost.Info.Length; i++)
		{
			if (UIRecActives.UIDayCost.Info[i].flag == 0 && UIRecActives.UIDayCost.nTotalCostGem >= UIRecActives.UIDayCost.Info[i].nNeedRecharge)
			{
				UIRecActives.bDayCostRed = true;
				break;
			}
		}
	}

	public static void CheckTCostRed()
	{
		UIRecActives.bTCostRed = false;
		if (UIRecActives.UITotalCost == null || UIRecActives.UITotalCost.Info == null)
		{
			return;
		}
		for (int i = 0; i < UIRecActives.UITotalCost.Info.Length; i++)
		{
			if (UIRecActives.UITotalCost.Info[i].flag == 0 && UIRecActives.UITotalCost.nTotalCostGem >= UIRecActives.UITotalCost.Info[i].nNeedRecharge)
			{
				UIRecActives.bTCostRed = true;
				break;
			}
		}
	}

	private void InitComponent()
	{
		if (this.bInit)
		{
			return;
		}
		this.bInit = true;
		this.labActiveTime = base.transform.FindChild("Lab_ActiveTime").GetComponent<UILabel>();
		this.panelView = base.transform.FindChild("Panel").GetComponent<UIScrollView>();
		this.myWrap = this.panelView.GetComponent<UIMyWrapContent>();
		this.uPanel = this.panelView.GetComponent<UIPanel>();
		this.myWrap.InitThis();
		this.myWrap.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeItem);
		this.springP = this.myWrap.GetComponent<SpringPanel>();
		for (int i = 0; i < 5; i++)
		{
			this.items[i] = this.myWrap.transform.FindChild("Item_Recharge" + (i + 1)).GetComponent<Item_RecActive>();
		}
	}

	public void Show(UIRecAcitve_Type sType)
	{
		base.gameObject.SetActive(true);
		this.InitComponent();
		this.curShowType = sType;
		// NULL means no event is available, so the list is hidden and the countdown label emptied.
		if (this.curShowType == UIRecAcitve_Type.NULL)
		{
			this.panelView.gameObject.SetActive(false);
			this.labActiveTime.text = string.Empty;
		}
		else
		{
			this.SetMyData();
		}
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	private void ShowUIListData()
	{
		if (this.showList.Count > 5)
		{
			this.myWrap.maxIndex = 0;
			// Same scrolling range as the ranking panel: 0 down to 1 - Count.
			this.myWrap.minIndex = 1 - this.showList.Count;
			for (int i = 0; i < 5; i++)
			{
				this.items[i].gameObject.SetActive(true);
				this.items[i].SetData(this.showList[i], this.curAcitveNum, (int)this.curShowType);
				this.items[i].transform.localPosition = new Vector3(0f, (float)(-(float)this.myWrap.itemSize * i), 0f);
			}
		}
		else
		{
			this.myWrap.minIndex = 1 - this.showList.Count;
			for (int j = 0; j < 5; j++)
			{
				this.items[j].transform.localPosition = new Vector3(0f, (float)(-(float)this.myWrap.itemSize * j), 0f);
				if (j >= this.showList.Count)
				{
					this.items[j].Hide();
				}
				else
				{
					this.items[j].SetData(this.showList[j], this.curAcitveNum, (int)this.curShowType);
				}
			}
		}
		this.springP.enabled = false;
		this.panelView.ResetPosition();
		this.uPanel.transform.localPosition = new Vector3(185f, 245f);
		this.uPanel.clipOffset = Vector2.zero;
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		if (this.showList.Count < 6 || !this.bInit)
		{
			return;
		}
		if (go.name.StartsWith("Item_Recharge"))
		{
			int slot = 0;
			int.TryParse(go.name.Replace("Item_Recharge", string.Empty), out slot);
			if (realIndex > 0)
			{
				this.items[slot - 1].gameObject.SetActive(false);
			}
			else
			{
				// Real indices run 0, -1, -2 and so on; the absolute value picks the list entry.
				int listIndex = Mathf.Abs(realIndex);
				if (this.showList.Count > listIndex)
				{
					this.items[slot - 1].SetData(this.showList[listIndex], this.curAcitveNum, (int)this.curShowType);
				}
			}
		}
	}

	/// <summary>
	/// The static message for curShowType must be non-null with a non-null Info; only the bell dot
	/// checks guard against null.
	/// </summary>
	private void SetMyData()
	{
		this.showList.Clear();
		switch (this.curShowType)
		{
		case UIRecAcitve_Type.DayCumulative:
			this.curAcitveNum = UIRecActives.UIDayCumu.nTotalRecharge;
			this.SetShowEndTime(UIRecActives.UIDayCumu.nEndTime);
			for (int i = 0; i < UIRecActives.UIDayCumu.Info.Length; i++)
			{
				this.showList.Add(UIRecActives.UIDayCumu.Info[i]);
			}
			break;
		case UIRecAcitve_Type.CumulativeRecharge:
			this.curAcitveNum = UIRecActives.UITotalCumu.nTotalRecharge;
			this.SetShowEndTime(UIRecActives.UITotalCumu.nEndTime);
			for (int j = 0; j < UIRecActives.UITotalCumu.Info.Length; j++)
			{
				this.showList.Add(UIRecActives.UITotalCumu.Info[j]);
			}
			break;
		case UIRecAcitve_Type.DayCost:
			this.curAcitveNum = UIRecActives.UIDayCost.nTotalCostGem;
			this.SetShowEndTime(UIRecActives.UIDayCost.nEndTime);
			for (int k = 0; k < UIRecActives.UIDayCost.Info.Length; k++)
			{
				this.showList.Add(UIRecActives.UIDayCost.Info[k]);
			}
			break;
		case UIRecAcitve_Type.TotalCost:
			this.curAcitveNum = UIRecActives.UITotalCost.nTotalCostGem;
			this.SetShowEndTime(UIRecActives.UITotalCost.nEndTime);
			for (int l = 0; l < UIRecActives.UITotalCost.Info.Length; l++)
			{
				this.showList.Add(UIRecActives.UITotalCost.Info[l]);
			}
			break;
		}
		this.panelView.gameObject.SetActive(true);
		this.ShowUIListData();
	}

	public void ShowHelp()
	{
		UnitySingleton<UIManager>.Instance.ShowHelp(502201, 100242, NGUIText.Alignment.Left);
	}

	private void RefreshRewradGet(int getID)
	{
		for (int i = 0; i < this.showList.Count; i++)
		{
			if (this.showList[i].nID == getID)
			{
				// Flag 1 marks the tier as claimed, so CheckAllRed no longer counts it.
				this.showList[i].flag = 1;
			}
		}
		for (int j = 0; j < 5; j++)
		{
			this.items[j].MakeGet(getID);
		}
	}

	private void RefreshRechargeNum(uint rechN, int type)
	{
		this.curAcitveNum = rechN;
		for (int i = 0; i < 5; i++)
		{
			this.items[i].SetNewRecharNum(rechN);
		}
	}

	private void SetShowEndTime(uint ETime)
	{
		// Once server time has reached the end, the ended text is shown and the countdown stops;
		// this also keeps the unsigned subtraction below from wrapping.
		if ((ulong)Global.ServerTimeForSecond >= (ulong)ETime)
		{
			this.labActiveTime.text = UnitySingleton<DataManager>.Instance.GetString(500039);
			this.bTimeGo = false;
			return;
		}
		else
		{
			this.EndTime = ETime - Global.ServerTimeForSecond;
			this.bTimeGo = true;
		}
		// A day or more left shows whole days only: 200000 seconds show as 2.
		if (this.EndTime >= 86400u)
		{
			this.labActiveTime.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(502202), this.EndTime / 86400u);
		}
		else
		{
			// Under a day shows a ticking time, wrapped in NGUI colour tags.
			this.labActiveTime.text = "[96ff00]" + MySingleton<Helper>.Instance.SetLastTimeShow((int)this.EndTime) + "[-]";
		}
	}

	private void _UpdateShowEndTime()
	{
		if (!this.bTimeGo)
		{
			return;
		}
		// Counts fixed steps into one-second ticks, so the countdown follows the physics timestep,
		// not the frame rate.
		this.useTime -= Time.fixedDeltaTime;
		if (this.useTime <= 0.0001f)
		{
			this.useTime = 1f;
			this.EndTime -= 1u;
			// Crossing below a day switches the label from days to the ticking time; above a day
			// the day text is left alone.
			if (this.EndTime < 86400u && this.EndTime > 0u)
			{
				this.labActiveTime.text = "[96ff00]" + MySingleton<Helper>.Instance.SetLastTimeShow((int)this.EndTime) + "[-]";
			}
			else if (this.EndTime <= 0u)
			{
				this.labActiveTime.text = UnitySingleton<DataManager>.Instance.GetString(500039);
				this.bTimeGo = false;
			}
		}
	}

	private void FixedUpdate()
	{
		if (!this.bInit)
		{
			return;
		}
		this._UpdateShowEndTime();
		if (UIRecActives.refreshType > 0)
		{
			if (UIRecActives.refreshType == (int)this.curShowType)
			{
				this.SetMyData();
			}
			UIRecActives.refreshType = 0;
		}
		if (UIRecActives.bRewardIsGet)
		{
			// Cleared before use so one claim is applied once; a claim for another type is
			// dropped.
			UIRecActives.bRewardIsGet = false;
			if ((int)this.curShowType == UIRecActives.getRewardType)
			{
				int getID = UIRecActives.gerRewardID;
				this.RefreshRewradGet(getID);
				// The tier taken no longer counts: the tabs' and the main screen's dots follow.
				UIRecActives.CheckAllRed();
				UIRechargeActive.bRefreshRed = true;
				UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
			}
			UIRecActives.getRewardType = 0;
			UIRecActives.gerRewardID = 0;
		}
	}
}
