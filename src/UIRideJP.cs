using UnityEngine;
/// <summary>
/// Soul list with five recycled slots; showType 1 lists mount souls and any other value lists the
/// other soul list.
/// </summary>
public class UIRideJP : MonoBehaviour
{
	private const int MaxItemNum = 5;

	/// <summary>
	/// Set from outside to refresh matching slots on the next FixedUpdate; zero means none.
	/// </summary>
	public static uint CurRefreshSoulID;

	private bool bInit;

	private UIScrollView panelView;

	private UIPanel uiPanel;

	private UIMyWrapContent myWrap;

	private SpringPanel springP;

	private System.Collections.Generic.List<RideGenieSoul> showList = new System.Collections.Generic.List<RideGenieSoul>();

	private Item_RideJP[] items = new Item_RideJP[5];

	private int uiSType;

	private void InitComponent()
	{
		if (!bInit)
		{
			bInit = true;
			panelView = base.transform.FindChild("UIPanel_JP").GetComponent<UIScrollView>();
			myWrap = panelView.GetComponent<UIMyWrapContent>();
			uiPanel = panelView.GetComponent<UIPanel>();
			myWrap.InitThis();
			myWrap.onInitializeItem = OnInitializeItem;
			springP = panelView.GetComponent<SpringPanel>();
			for (int i = 0; i < 5; i++)
			{
				items[i] = panelView.transform.FindChild("Item_RideJP_" + (i + 1)).GetComponent<Item_RideJP>();
			}
		}
	}

	public void Show(int showType)
	{
		InitComponent();
		showList = null;
		uiSType = showType;
		if (uiSType == 1)
		{
			showList = UnitySingleton<DataManager>.Instance.GetRildeSoulList();
		}
		else
		{
			showList = UnitySingleton<DataManager>.Instance.GetGenieSoulList();
		}
		ShowUIListData(0);
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	private void ShowUIListData(int showItemPos)
	{
		myWrap.maxIndex = 0;
		// The indexes run from 0 down to 1-Count, so realIndex is 0 or negative for real entries.
		myWrap.minIndex = 1 - showList.Count;
		if (showList.Count > 5)
		{
			for (int i = 0; i < 5; i++)
			{
				items[i].gameObject.SetActive(true);
				items[i].transform.localPosition = new Vector3(0f, -myWrap.itemSize * i);
				if (i + showItemPos < showList.Count)
				{
					items[i].SetData(showList[i + showItemPos], uiSType);
				}
			}
			panelView.ResetPosition();
		}
		else
		{
			for (int j = 0; j < 5; j++)
			{
				items[j].transform.localPosition = new Vector3(0f, -myWrap.itemSize * j);
				if (j >= showList.Count)
				{
					items[j].Hide();
				}
				else
				{
					items[j].SetData(showList[j], uiSType);
				}
			}
			panelView.ResetPosition();
		}
		uiPanel.transform.localPosition = new Vector3(2f, 94f, 0f);
		uiPanel.clipOffset = Vector2.zero;
		springP.enabled = false;
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// Five entries or fewer fill statically, so recycle callbacks are ignored.
		if (showList.Count <= 5 || !bInit)
		{
			return;
		}
		if (go.name.StartsWith("Item_RideJP_"))
		{
			int slot = 0;
			// The slot number is parsed from the Item_RideJP_N name suffix.
			int.TryParse(go.name.Replace("Item_RideJP_", string.Empty), out slot);
			if (realIndex > 0)
			{
				items[slot - 1].gameObject.SetActive(false);
				return;
			}
			int listIndex = Mathf.Abs(realIndex);
			if (showList.Count > listIndex)
			{
				items[slot - 1].SetData(showList[listIndex], uiSType);
			}
		}
	}

	private void FixedUpdate()
	{
		if (CurRefreshSoulID > 0)
		{
			for (int i = 0; i < 5; i++)
			{
				items[i].RefreshByID(CurRefreshSoulID);
			}
			CurRefreshSoulID = 0u;
		}
	}
}
