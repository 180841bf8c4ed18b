using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
/// <summary>
/// Leaderboard panel for the recharge and spending ranking events; shows one event at a time and
/// reads its data from the static messages below.
/// </summary>
public class UIRecARank : MonoBehaviour
{
	private bool bInit;

	private const int MaxItemNum = 5;

	/// <summary>
	/// Static message fields are shared by every instance and cleared by
	/// UIRechargeActive.ClearAllUIData; without the one for the shown type SetMyData shows no rows.
	/// </summary>
	public static MSGS2C_MC_RECHARGERANK_INFO rechargeRankMsg;

	public static MSGS2C_MC_COSTRANK_INFO costRankMsg;

	public static MSGS2C_MC_RECHARGERANK_SELFRANK myRechareRankR;

	public static MSGS2C_MC_COSTRANK_SELFRANK myCostRankRewardM;

	/// <summary>
	/// Set from outside to ask the next FixedUpdate to reapply the player's own rank and reward
	/// state; it is reset as soon as it is read.
	/// </summary>
	public static bool bRefreshReward;

	public static bool haveRechargeRankRed;

	public static bool haveCostRankRed;

	private UILabel labActiveInfo;

	private UIRecAcitve_Type curShowType;

	private UIRARank UIrRank;

	private UIScrollView panelView;

	private UIPanel uPanel;

	private UIMyWrapContent myWrap;

	private SpringPanel springP;

	/// <summary>
	/// -1 for rank and state means no own-rank message has arrived for the shown event.
	/// </summary>
	private int MyRewardRank = -1;

	private int MyRewardState = -1;

	private List<MyRecRankActiveInfo> showList = new List<MyRecRankActiveInfo>();

	/// <summary>
	/// Pool of exactly five row views; longer lists are scrolled by reusing them through the wrap
	/// content.
	/// </summary>
	private Item_RecRank[] items = new Item_RecRank[5];

	private void InitComponent()
	{
		if (this.bInit)
		{
			return;
		}
		this.bInit = true;
		this.labActiveInfo = base.transform.FindChild("LabActiveInfo").GetComponent<UILabel>();
		this.UIrRank = base.transform.FindChild("UIRRankS").GetComponent<UIRARank>();
		this.panelView = base.transform.FindChild("Panel").GetComponent<UIScrollView>();
		this.myWrap = this.panelView.GetComponent<UIMyWrapContent>();
		this.uPanel = this.panelView.GetComponent<UIPanel>();
		this.myWrap.InitThis();
		this.myWrap.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeItem);
		this.springP = this.myWrap.GetComponent<SpringPanel>();
		// Rows must be named Item_Recharge1 to Item_Recharge5; OnInitializeItem parses that suffix
		// back into an index into items.
		for (int i = 0; i < 5; i++)
		{
			this.items[i] = this.myWrap.transform.FindChild("Item_Recharge" + (i + 1)).GetComponent<Item_RecRank>();
		}
	}

	public void Show(UIRecAcitve_Type sType)
	{
		base.gameObject.SetActive(true);
		this.InitComponent();
		this.curShowType = sType;
		this.SetMyData();
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	private void ShowUIListData()
	{
		// More than five entries needs scrolling: indices run from 0 down to 1 - Count, so 8
		// entries give minIndex -7.
		if (this.showList.Count > 5)
		{
			this.myWrap.maxIndex = 0;
			this.myWrap.minIndex = 1 - this.showList.Count;
			for (int i = 0; i < 5; i++)
			{
				this.items[i].gameObject.SetActive(true);
				// Row type 0 is the recharge ranking and 1 is the spending ranking.
				this.items[i].SetData(this.showList[i], (this.curShowType == UIRecAcitve_Type.RechargeRankA) ? 0 : 1, this.MyRewardRank, this.MyRewardState);
				// Rows stack downward one itemSize apart, so row 2 sits at -2 * itemSize.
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
					this.items[j].SetData(this.showList[j], (this.curShowType == UIRecAcitve_Type.RechargeRankA) ? 0 : 1, this.MyRewardRank, this.MyRewardState);
				}
			}
		}
		// Stops any running spring and snaps the panel back to the top, so a new list never opens
		// partly scrolled from the last one.
		this.springP.enabled = false;
		this.panelView.ResetPosition();
		this.uPanel.transform.localPosition = new Vector3(185f, 245f);
		this.uPanel.clipOffset = Vector2.zero;
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// With five or fewer entries every row is placed by ShowUIListData, so wrap callbacks are
		// ignored.
		if (this.showList.Count < 6 || !this.bInit)
		{
			return;
		}
		if (go.name.StartsWith("Item_Recharge"))
		{
			int slot = 0;
			int.TryParse(go.name.Replace("Item_Recharge", string.Empty), out slot);
			// Positive real indices lie above the first entry and have no data, so their row is
			// hidden.
			if (realIndex > 0)
			{
				this.items[slot - 1].gameObject.SetActive(false);
			}
			else
			{
				// Real indices are 0 or negative, so their absolute value is the list position; -3
				// maps to showList[3].
				int listIndex = Mathf.Abs(realIndex);
				if (this.showList.Count > listIndex)
				{
					this.items[slot - 1].SetData(this.showList[listIndex], (this.curShowType == UIRecAcitve_Type.RechargeRankA) ? 0 : 1, this.MyRewardRank, this.MyRewardState);
				}
			}
		}
	}

	private void SetMyData()
	{
		// Own rank and state are set before the list is built so new rows get them through
		// SetData.
		if (this.curShowType == UIRecAcitve_Type.RechargeRankA)
		{
			this.SetRechargeState();
		}
		else if (this.curShowType == UIRecAcitve_Type.CostRankActive)
		{
			this.SetCostActiveState();
		}
		switch (this.curShowType)
		{
		case UIRecAcitve_Type.RechargeRankA:
			if (UIRecARank.rechargeRankMsg == null)
			{
				this.showList = new List<MyRecRankActiveInfo>();
				break;
			}
			this.showList = UIRecARank.rechargeRankMsg.showList;
			this.SetActiveInfo(UIRecARank.rechargeRankMsg.nMinValue, UIRecARank.rechargeRankMsg.nStartTime, UIRecARank.rechargeRankMsg.nEndTime, UIRecARank.rechargeRankMsg.nRewardStartTime, UIRecARank.rechargeRankMsg.nRewardEndTime);
			break;
		case UIRecAcitve_Type.CostRankActive:
			if (UIRecARank.costRankMsg == null)
			{
				this.showList = new List<MyRecRankActiveInfo>();
				break;
			}
			this.showList = UIRecARank.costRankMsg.showList;
			this.SetActiveInfo(UIRecARank.costRankMsg.nMinValue, UIRecARank.costRankMsg.nStartTime, UIRecARank.costRankMsg.nEndTime, UIRecARank.costRankMsg.nRewardStartTime, UIRecARank.costRankMsg.nRewardEndTime);
			break;
		}
		this.panelView.gameObject.SetActive(true);
		this.ShowUIListData();
	}

	private void RefreshRewradGet(int rank, int state)
	{
		for (int i = 0; i < 5; i++)
		{
			this.items[i].RefreshMyReward(rank, state);
		}
	}

	private void SetActiveInfo(int NeedNum, uint StartTime, uint EndTime, uint startGTime, uint EndGTime)
	{
		// Server times are in seconds; Helper.GetServerUTCTime is given milliseconds, so each is
		// multiplied by 1000.
		DateTime eventStart = Helper.GetServerUTCTime(StartTime * 1000L);
		DateTime eventEnd = Helper.GetServerUTCTime(EndTime * 1000L);
		DateTime rewardStart = Helper.GetServerUTCTime(startGTime * 1000L);
		DateTime rewardEnd = Helper.GetServerUTCTime(EndGTime * 1000L);
		// The text template is picked by event type, and its format slots are the minimum value
		// followed by year, month and day of the event start, event end, reward start and reward
		// end.
		int key = (this.curShowType != UIRecAcitve_Type.RechargeRankA) ? 502225 : 502222;
		this.labActiveInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(key), new object[]
		{
			NeedNum,
			eventStart.Year,
			eventStart.Month,
			eventStart.Day,
			eventEnd.Year,
			eventEnd.Month,
			eventEnd.Day,
			rewardStart.Year,
			rewardStart.Month,
			rewardStart.Day,
			rewardEnd.Year,
			rewardEnd.Month,
			rewardEnd.Day
		});
	}

	private void SetRechargeState()
	{
		if (UIRecARank.myRechareRankR == null)
		{
			this.MyRewardRank = -1;
			this.MyRewardState = -1;
		}
		else
		{
			this.MyRewardRank = UIRecARank.myRechareRankR.rank;
			this.MyRewardState = UIRecARank.myRechareRankR.rewardstate;
			for (int i = 0; i < 5; i++)
			{
				this.items[i].RefreshMyReward(UIRecARank.myRechareRankR.rank, UIRecARank.myRechareRankR.rewardstate);
			}
		}
	}

	private void SetCostActiveState()
	{
		if (UIRecARank.myCostRankRewardM == null)
		{
			this.MyRewardRank = -1;
			this.MyRewardState = -1;
		}
		else
		{
			this.MyRewardRank = UIRecARank.myCostRankRewardM.rank;
			this.MyRewardState = UIRecARank.myCostRankRewardM.rewardstate;
			for (int i = 0; i < 5; i++)
			{
				this.items[i].RefreshMyReward(UIRecARank.myCostRankRewardM.rank, UIRecARank.myCostRankRewardM.rewardstate);
			}
		}
	}

	public void ShowMyRank()
	{
		if (this.curShowType == UIRecAcitve_Type.RechargeRankA)
		{
			this.UIrRank.Show(1);
		}
		else if (this.curShowType == UIRecAcitve_Type.CostRankActive)
		{
			this.UIrRank.Show(2);
		}
	}

	public void ShowHelp()
	{
		if (this.curShowType == UIRecAcitve_Type.RechargeRankA)
		{
			UnitySingleton<UIManager>.Instance.ShowHelp(502220, 100242, NGUIText.Alignment.Left);
		}
		else if (this.curShowType == UIRecAcitve_Type.CostRankActive)
		{
			UnitySingleton<UIManager>.Instance.ShowHelp(502221, 100242, NGUIText.Alignment.Left);
		}
	}

	/// <summary>
	/// Polled from FixedUpdate because bRefreshReward is a static flag set elsewhere, not an event.
	/// </summary>
	private void FixedUpdate()
	{
		if (!this.bInit)
		{
			return;
		}
		if (UIRecARank.bRefreshReward)
		{
			UIRecARank.bRefreshReward = false;
			if (this.curShowType == UIRecAcitve_Type.RechargeRankA)
			{
				this.SetRechargeState();
			}
			else if (this.curShowType == UIRecAcitve_Type.CostRankActive)
			{
				this.SetCostActiveState();
			}
		}
	}
}
