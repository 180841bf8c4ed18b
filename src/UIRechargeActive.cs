using UnityEngine;
/// <summary>
/// Promotions window: one tab per event that has data, a tier panel and a ranking panel, and a dot
/// on each tab with rewards to claim.
/// </summary>
public class UIRechargeActive : UIWindow
{
	private Transform tranCheck;

	/// <summary>
	/// Tab to open on the next Show; when NULL, SetBtnSHow fills it with the first visible tab.
	/// </summary>
	public static UIRecAcitve_Type wantOpenUI;

	/// <summary>
	/// Tab to switch to while the window is already open; applied and reset to NULL in FixedUpdate.
	/// </summary>
	public static UIRecAcitve_Type openGoUIType;

	private UIRecAcitve_Type curShowUIType;

	private bool bInit;

	private UIRecActives uiCR;

	private UIRecARank uiRank;

	private GameObject objRedCumu;

	private GameObject objRedDayCumu;

	private GameObject objRedDayCost;

	private GameObject objRedTCost;

	private GameObject objRedRecRank;

	private GameObject objRedCostRank;

	public static bool bRefreshRed;

	private GameObject Toggles;

	private GameObject btnCumulativeR;

	private GameObject btnDayCumulativeR;

	private GameObject btnDayCost;

	private GameObject btnTCost;

	private GameObject btnRecRank;

	private GameObject btnCostRank;

	public static void CheckRed()
	{
		UIRecActives.CheckAllRed();
	}

	/// <summary>
	/// Clearing these hides every tab on the next Show and makes HaveRecActive false.
	/// </summary>
	public static void ClearAllUIData()
	{
		UIRecActives.UIDayCost = null;
		UIRecActives.UIDayCumu = null;
		UIRecActives.UITotalCost = null;
		UIRecActives.UITotalCumu = null;
		UIRecARank.costRankMsg = null;
		UIRecARank.myCostRankRewardM = null;
		UIRecARank.rechargeRankMsg = null;
		UIRecARank.myRechareRankR = null;
	}

	private void InitComponent()
	{
		if (this.bInit)
		{
			return;
		}
		this.bInit = true;
		this.Toggles = base.transform.FindChild("Toggles").gameObject;
		this.tranCheck = this.Toggles.transform.FindChild("sprCheck");
		this.btnCumulativeR = this.Toggles.transform.FindChild("Toggle_TRecharge").gameObject;
		this.btnDayCumulativeR = this.Toggles.transform.FindChild("Toggle_DayRecharge").gameObject;
		this.btnDayCost = this.Toggles.transform.FindChild("Toggle_DayCost").gameObject;
		this.btnTCost = this.Toggles.transform.FindChild("Toggle_TCost").gameObject;
		this.btnRecRank = this.Toggles.transform.FindChild("Toggle_RRank").gameObject;
		this.btnCostRank = this.Toggles.transform.FindChild("Toggle_CRank").gameObject;
		this.objRedCumu = this.btnCumulativeR.transform.FindChild("sprRedTip").gameObject;
		this.objRedDayCost = this.btnDayCost.transform.FindChild("sprRedTip").gameObject;
		this.objRedDayCumu = this.btnDayCumulativeR.transform.FindChild("sprRedTip").gameObject;
		this.objRedTCost = this.btnTCost.transform.FindChild("sprRedTip").gameObject;
		this.objRedRecRank = this.btnRecRank.transform.FindChild("sprRedTip").gameObject;
		this.objRedCostRank = this.btnCostRank.transform.FindChild("sprRedTip").gameObject;
		this.uiCR = base.transform.FindChild("UIRecAcitves").GetComponent<UIRecActives>();
		this.uiRank = base.transform.FindChild("UIRecRank").GetComponent<UIRecARank>();
	}

	public override void Show()
	{
		this.InitComponent();
		// Must run before ShowByType because it may choose wantOpenUI when none was asked for.
		this.SetBtnSHow();
		this.ShowByType(UIRechargeActive.wantOpenUI);
		UIRechargeActive.wantOpenUI = UIRecAcitve_Type.NULL;
		// Dots are recomputed from the latest data before they are shown.
		UIRechargeActive.CheckRed();
		this.SetRedShow();
		base.Show();
	}

	private void SetRedShow()
	{
		this.objRedDayCumu.SetActive(UIRecActives.bDayCumuRed);
		this.objRedCumu.SetActive(UIRecActives.bTCumuRed);
		this.objRedDayCost.SetActive(UIRecActives.bDayCostRed);
		this.objRedTCost.SetActive(UIRecActives.bTCostRed);
		this.objRedRecRank.SetActive(UIRecARank.haveRechargeRankRed);
		this.objRedCostRank.SetActive(UIRecARank.haveCostRankRed);
	}

	private void SetBtnSHow()
	{
		this.btnDayCumulativeR.SetActive(UIRecActives.UIDayCumu != null);
		this.btnCumulativeR.SetActive(UIRecActives.UITotalCumu != null);
		this.btnDayCost.SetActive(UIRecActives.UIDayCost != null);
		this.btnTCost.SetActive(UIRecActives.UITotalCost != null);
		this.btnRecRank.SetActive(UIRecARank.rechargeRankMsg != null);
		this.btnCostRank.SetActive(UIRecARank.costRankMsg != null);
		// Visible tabs are packed from the top, 90 units apart, in a fixed order; the first
		// visible one is the default tab.
		int shownTabs = 0;
		if (this.btnDayCumulativeR.activeSelf)
		{
			this.btnDayCumulativeR.transform.localPosition = new Vector3(0f, -90 * shownTabs++, 0f);
			if (UIRechargeActive.wantOpenUI == UIRecAcitve_Type.NULL)
			{
				UIRechargeActive.wantOpenUI = UIRecAcitve_Type.DayCumulative;
			}
		}
		if (this.btnCumulativeR.activeSelf)
		{
			this.btnCumulativeR.transform.localPosition = new Vector3(0f, -90 * shownTabs++, 0f);
			if (UIRechargeActive.wantOpenUI == UIRecAcitve_Type.NULL)
			{
				UIRechargeActive.wantOpenUI = UIRecAcitve_Type.CumulativeRecharge;
			}
		}
		if (this.btnDayCost.activeSelf)
		{
			this.btnDayCost.transform.localPosition = new Vector3(0f, -90 * shownTabs++, 0f);
			if (UIRechargeActive.wantOpenUI == UIRecAcitve_Type.NULL)
			{
				UIRechargeActive.wantOpenUI = UIRecAcitve_Type.DayCost;
			}
		}
		if (this.btnTCost.activeSelf)
		{
			this.btnTCost.transform.localPosition = new Vector3(0f, -90 * shownTabs++, 0f);
			if (UIRechargeActive.wantOpenUI == UIRecAcitve_Type.NULL)
			{
				UIRechargeActive.wantOpenUI = UIRecAcitve_Type.TotalCost;
			}
		}
		if (this.btnRecRank.activeSelf)
		{
			this.btnRecRank.transform.localPosition = new Vector3(0f, -90 * shownTabs++, 0f);
			if (UIRechargeActive.wantOpenUI == UIRecAcitve_Type.NULL)
			{
				UIRechargeActive.wantOpenUI = UIRecAcitve_Type.RechargeRankA;
			}
		}
		if (this.btnCostRank.activeSelf)
		{
			this.btnCostRank.transform.localPosition = new Vector3(0f, -90 * shownTabs++, 0f);
			if (UIRechargeActive.wantOpenUI == UIRecAcitve_Type.NULL)
			{
				UIRechargeActive.wantOpenUI = UIRecAcitve_Type.CostRankActive;
			}
		}
	}

	private void ShowByType(UIRecAcitve_Type tYpe)
	{
		// Selecting the tab already shown does nothing, so no repeat data request is sent.
		if (this.curShowUIType == tYpe)
		{
			return;
		}
		this.curShowUIType = tYpe;
		switch (this.curShowUIType)
		{
		case UIRecAcitve_Type.DayCost:
		{
			MSGC2S_PRE_QUESTCUMUCOSTINFO msg = new MSGC2S_PRE_QUESTCUMUCOSTINFO();
			// nType 1 asks for the daily event, 0 for the total event.
			msg.nType = 1;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
			// The check marker is moved under the selected tab, then set to a fixed offset below.
			this.tranCheck.parent = this.btnDayCost.transform;
			this.uiCR.Show(this.curShowUIType);
			this.uiRank.Hide();
			break;
		}
		case UIRecAcitve_Type.DayCumulative:
		{
			MSGC2S_PRE_QUESTCUMURECHARGEINFO msg = new MSGC2S_PRE_QUESTCUMURECHARGEINFO();
			msg.nType = 1;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
			this.tranCheck.parent = this.btnDayCumulativeR.transform;
			this.uiCR.Show(this.curShowUIType);
			this.uiRank.Hide();
			break;
		}
		case UIRecAcitve_Type.CumulativeRecharge:
		{
			MSGC2S_PRE_QUESTCUMURECHARGEINFO msg = new MSGC2S_PRE_QUESTCUMURECHARGEINFO();
			msg.nType = 0;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
			this.tranCheck.parent = this.btnCumulativeR.transform;
			this.uiCR.Show(this.curShowUIType);
			this.uiRank.Hide();
			break;
		}
		case UIRecAcitve_Type.TotalCost:
		{
			MSGC2S_PRE_QUESTCUMUCOSTINFO msg = new MSGC2S_PRE_QUESTCUMUCOSTINFO();
			msg.nType = 0;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
			this.tranCheck.parent = this.btnTCost.transform;
			this.uiCR.Show(this.curShowUIType);
			this.uiRank.Hide();
			break;
		}
		case UIRecAcitve_Type.RechargeRankA:
			this.tranCheck.parent = this.btnRecRank.transform;
			this.uiCR.Hide();
			this.uiRank.Show(this.curShowUIType);
			break;
		case UIRecAcitve_Type.CostRankActive:
			this.tranCheck.parent = this.btnCostRank.transform;
			this.uiCR.Hide();
			this.uiRank.Show(this.curShowUIType);
			break;
		}
		this.tranCheck.localPosition = new Vector3(-5f, 0f, 0f);
	}

	public override void Hide()
	{
		// Reset so the next Show reopens a tab and sends a fresh data request even if it is the
		// same tab.
		this.curShowUIType = UIRecAcitve_Type.NULL;
		base.Hide();
	}

	public void _OnClick(string btnName)
	{
		switch (btnName)
		{
		case "Toggle_DayRecharge":
			this.ShowByType(UIRecAcitve_Type.DayCumulative);
			break;
		case "Toggle_TRecharge":
			this.ShowByType(UIRecAcitve_Type.CumulativeRecharge);
			break;
		case "Toggle_DayCost":
			this.ShowByType(UIRecAcitve_Type.DayCost);
			break;
		case "Toggle_TCost":
			this.ShowByType(UIRecAcitve_Type.TotalCost);
			break;
		case "Toggle_RRank":
			this.ShowByType(UIRecAcitve_Type.RechargeRankA);
			break;
		case "Toggle_CRank":
			this.ShowByType(UIRecAcitve_Type.CostRankActive);
			break;
		}
	}

	private void FixedUpdate()
	{
		if (UIRechargeActive.openGoUIType != UIRecAcitve_Type.NULL)
		{
			this.ShowByType(UIRechargeActive.openGoUIType);
			UIRechargeActive.openGoUIType = UIRecAcitve_Type.NULL;
		}
		if (UIRechargeActive.bRefreshRed && this.bInit)
		{
			UIRechargeActive.bRefreshRed = false;
			this.SetRedShow();
		}
	}

	/// <summary>
	/// SpecialType is cast straight to a tab type; if the window is open the switch waits for
	/// FixedUpdate, otherwise it is used on the next Show.
	/// </summary>
	internal static void SetGoWayInfo(GoWayInfo gwInfo)
	{
		if (gwInfo.SpecialType > 0)
		{
			if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIRecActives))
			{
				UIRechargeActive.openGoUIType = (UIRecAcitve_Type)gwInfo.SpecialType;
			}
			else
			{
				UIRechargeActive.wantOpenUI = (UIRecAcitve_Type)gwInfo.SpecialType;
			}
		}
	}
}
