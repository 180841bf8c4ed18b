using UnityEngine;
/// <summary>
/// Appearance browser for the mount: a six-slot recycled list of unlocked looks, a model preview,
/// and a stat comparison against the current rank.
/// </summary>
public class UIRideFashion : MonoBehaviour
{
	private const int MaxItemNum = 6;

	/// <summary>
	/// Set from outside to ask the next FixedUpdate to re-read the in-use look and redraw; zero
	/// means no request.
	/// </summary>
	public static uint refreshID;

	/// <summary>
	/// Set from outside to preview a look on the next FixedUpdate; zero means nothing pending.
	/// </summary>
	public static uint wantShowFID;

	private UILabel labName;

	private UILabel labGetTip;

	private UILabel labStage;

	private uint CurShowRID;

	private uint curPlayerRank;

	private uint curPlayerUseRID;

	private GameObject objChangeModel;

	private Item_UIModelShow itemModel;

	private Item_RideProInfo[] itemPro = new Item_RideProInfo[4];

	private bool bInit;

	private UIScrollView panelView;

	private UIMyWrapContent myWrap;

	private UIPanel uiPanel;

	private SpringPanel springP;

	private System.Collections.Generic.List<RideIllsionInfo> showList = new System.Collections.Generic.List<RideIllsionInfo>();

	private Item_RideFashion[] items = new Item_RideFashion[6];

	private int curMoveNum;

	private void InitComponent()
	{
		if (bInit)
		{
			return;
		}
		bInit = true;
		labName = base.transform.FindChild("Label_Name").GetComponent<UILabel>();
		labGetTip = base.transform.FindChild("Label_GetTip").GetComponent<UILabel>();
		labStage = base.transform.FindChild("Label_Stage").GetComponent<UILabel>();
		for (int i = 0; i < 4; i++)
		{
			itemPro[i] = base.transform.FindChild("Pro/Item_RideIllusion" + (i + 1)).GetComponent<Item_RideProInfo>();
		}
		itemModel = base.transform.FindChild("ModelPos/MPos").GetComponent<Item_UIModelShow>();
		panelView = base.transform.FindChild("Panel_Illusion").GetComponent<UIScrollView>();
		uiPanel = panelView.GetComponent<UIPanel>();
		myWrap = panelView.GetComponent<UIMyWrapContent>();
		myWrap.InitThis();
		myWrap.onInitializeItem = OnInitializeItem;
		springP = panelView.GetComponent<SpringPanel>();
		objChangeModel = base.transform.FindChild("Btn_ChangeModel").gameObject;
		for (int j = 0; j < 6; j++)
		{
			items[j] = panelView.transform.FindChild("Item_RI_" + (j + 1)).GetComponent<Item_RideFashion>();
		}
	}

	public void Show()
	{
		// Cleared before the lookup so _ShowRideIllsuionData does not skip the in-use look as
		// already shown.
		CurShowRID = 0u;
		InitComponent();
		showList = UnitySingleton<DataManager>.Instance.GetRildeIllusionList();
		curPlayerUseRID = UnitySingleton<PlayerManager>.Instance.MainPlayer.myRideUseRank;
		curPlayerRank = (uint)UnitySingleton<DataManager>.Instance.GetCurRideRankByLevel((int)UnitySingleton<PlayerManager>.Instance.MainPlayer.myRideLevel);
		int startIndex = 0;
		if (showList.Count > 0)
		{
			// Scroll offset that brings the in-use look into view when the list is longer than the
			// six slots. Example: in-use look at 1-based position 9 gives a start index of 9 - 5 =
			// 4.
			int offset = 5;
			_ShowRideIllsuionData(curPlayerUseRID);
			int usePos = FindIllusionInListPos(curPlayerUseRID);
			if (showList.Count > 6 && usePos > 0)
			{
				// A missing look (-1) or a position of 5 or lower keeps the list at the top.
				startIndex = ((usePos - offset <= 0) ? 0 : (usePos - offset));
				// No further than the last six, so every slot has a look to show.
				startIndex = Mathf.Min(startIndex, showList.Count - 6);
			}
			ShowUIListData(startIndex);
		}
		base.gameObject.SetActive(true);
	}

	private void _ShowRideIllsuionData(uint rideIllID)
	{
		// Skips the reload when the same look is already shown; callers reset CurShowRID to 0 to
		// force a redraw.
		if (CurShowRID == rideIllID)
		{
			return;
		}
		CurShowRID = rideIllID;
		// The switch button shows only for a look other than the one in use whose rank the player
		// has already reached.
		objChangeModel.SetActive(curPlayerUseRID != CurShowRID && UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyRideRank() >= CurShowRID);
		RideIllsionInfo rideModelInfo = UnitySingleton<DataManager>.Instance.GetRideModelInfo(CurShowRID);
		if (rideModelInfo != null)
		{
			labName.text = UnitySingleton<DataManager>.Instance.GetString(rideModelInfo.NameIndex);
			itemModel.ShowModel(rideModelInfo.ModelID, rideModelInfo.ModelPosY, rideModelInfo.ModelScale, 100f, 8);
			labStage.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(101422), rideModelInfo.GetRank);
			labGetTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501400), rideModelInfo.GetRank, rideModelInfo.GetLv);
			_ShowProperty(rideModelInfo);
		}
	}

	private void _ShowProperty(RideIllsionInfo rss)
	{
		RideIllsionInfo rideModelInfo = UnitySingleton<DataManager>.Instance.GetRideModelInfo(curPlayerRank);
		if (rideModelInfo == null)
		{
			return;
		}
		for (int i = 0; i < 4; i++)
		{
			if (i < rideModelInfo.proList.Count)
			{
				int num = rideModelInfo.proList[i].Type;
				if (rss == null)
				{
					itemPro[i].SetData(num, rideModelInfo.proList[i].Value);
				}
				else
				{
					itemPro[i].SetData(num, rideModelInfo.proList[i].Value, rss.getProValueByIndex(num) - rideModelInfo.getProValueByIndex(num));
				}
			}
			else
			{
				itemPro[i].Hide();
			}
		}
	}

	public void ChangeModelMsg()
	{
		if (CurShowRID == curPlayerUseRID)
		{
			UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501534));
			return;
		}
		MSGC2S_RIDES_CHANGE_MODEL msg = new MSGC2S_RIDES_CHANGE_MODEL();
		msg.nModelID = (int)CurShowRID;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
	}

	public void Hide()
	{
		CurShowRID = 0u;
		curPlayerRank = 0u;
		curPlayerUseRID = 0u;
		base.gameObject.SetActive(false);
	}

	private int FindIllusionInListPos(uint iID)
	{
		for (int i = 0; i < showList.Count; i++)
		{
			if (showList[i].Rank == iID)
			{
				return i + 1;
			}
		}
		return -1;
	}

	private void CheckAllItem()
	{
		for (int i = 0; i < 6; i++)
		{
			items[i].SetCheckState(CurShowRID);
		}
	}

	private void ItemRefreshAll()
	{
		for (int i = 0; i < 6; i++)
		{
			items[i].refreshMe((int)curPlayerUseRID, (int)curPlayerRank, (int)CurShowRID);
		}
	}

	private void ShowUIListData(int showItemPos)
	{
		curMoveNum = showItemPos;
		// The wrap indexes run from 0 down to -(Count-1), shifted by the start offset, so
		// realIndex counts down as the list scrolls.
		myWrap.minIndex = 1 - showList.Count + showItemPos;
		myWrap.maxIndex = 0 + showItemPos;
		if (showList.Count > 6)
		{
			for (int i = 0; i < 6; i++)
			{
				items[i].gameObject.SetActive(true);
				items[i].transform.localPosition = new Vector3(0f, -myWrap.itemSize * i);
				if (i + showItemPos < showList.Count)
				{
					items[i].SetData(showList[i + showItemPos], (int)curPlayerRank, (int)curPlayerUseRID, CurShowRID);
				}
			}
			panelView.ResetPosition();
		}
		else
		{
			for (int j = 0; j < 6; j++)
			{
				items[j].transform.localPosition = new Vector3(0f, -myWrap.itemSize * j);
				if (j < showList.Count)
				{
					items[j].SetData(showList[j], (int)curPlayerRank, (int)curPlayerUseRID, CurShowRID);
				}
				else
				{
					items[j].Hide();
				}
			}
			panelView.ResetPosition();
		}
		// Puts the panel back at its layout origin and stops the spring so the rebuilt list does
		// not jump to an old scroll position.
		uiPanel.transform.localPosition = new Vector3(-349f, 170f, 0f);
		uiPanel.clipOffset = Vector2.zero;
		springP.enabled = false;
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// With six or fewer entries every slot is filled statically, so recycling callbacks are
		// ignored.
		if (showList.Count <= 6 || !bInit)
		{
			return;
		}
		if (go.name.StartsWith("Item_RI_"))
		{
			int slot = 0;
			// The slot number comes from the object name suffix (Item_RI_1 to Item_RI_6), so those
			// names must stay as they are.
			int.TryParse(go.name.Replace("Item_RI_", string.Empty), out slot);
			int index = realIndex - curMoveNum;
			// Positive indexes fall above the first entry and their slot is hidden.
			if (index > 0)
			{
				items[slot - 1].gameObject.SetActive(false);
				return;
			}
			int listIndex = Mathf.Abs(index);
			if (showList.Count > listIndex)
			{
				items[slot - 1].SetData(showList[listIndex], (int)curPlayerRank, (int)curPlayerUseRID, CurShowRID);
			}
		}
	}

	private void FixedUpdate()
	{
		if (wantShowFID > 0)
		{
			_ShowRideIllsuionData(wantShowFID);
			CheckAllItem();
			wantShowFID = 0u;
		}
		if (refreshID > 0)
		{
			// Cleared so the refreshed look always redraws, even when its id matches the current
			// one.
			CurShowRID = 0u;
			curPlayerUseRID = UnitySingleton<PlayerManager>.Instance.MainPlayer.myRideUseRank;
			_ShowRideIllsuionData(refreshID);
			ItemRefreshAll();
			refreshID = 0u;
		}
	}
}
