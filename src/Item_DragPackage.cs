using UnityEngine;

/// <summary>
/// Turns a horizontal drag into a page change for the inventory view named by itemPosType.
/// </summary>
public class Item_DragPackage : MonoBehaviour
{
	_Event_PageChage EventPageChage;
	float DragX = 0;
	bool IsDrag = false;

	public GoodsPosType itemPosType = GoodsPosType.OtherDefault;

	bool canMove = true;

	public void InitEvent(_Event_PageChage _event1)
	{
        EventPageChage = _event1;
	}

    public void OnDragStart()
    {
		IsDrag = true;
		canMove = true;
    }

	public void OnDrag(Vector2 detail)
	{
		if(canMove)
			DragX += detail.x;
	}

	void OnPress(bool isPressed)
	{
		if (!isPressed && IsDrag)
		{
			IsDrag = false;
			// A net drag of more than 6 units is needed; smaller swipes only reset.
			if (DragX > 6)
			{
				PageChange(true);
			}
			if (DragX < -6)
			{
				PageChange(false);
			}
			DragX = 0;
		}
	}

	void PageChange(bool bPageUp)
	{
        if (EventPageChage != null)
        {
			EventPageChage(bPageUp);
        }
		// Each view takes the result differently: some read a static flag (1 means up, 2 means
		// down), others are called directly.
		switch (itemPosType)
		{
            case GoodsPosType.Packet:
            case GoodsPosType.Packet_Decompose:
            case GoodsPosType.Packet_Depot:
            case GoodsPosType.Auction:
            case GoodsPosType.DrawingCompose:
			UI_Package.PageType = bPageUp ? 1 : 2;
			break;
		case GoodsPosType.ChatShow:
			UIChat.UpdateGoodsPage(bPageUp);
			break;
		case GoodsPosType.Decompose:
			UIDecompose.changePage(bPageUp);
			break;
        case GoodsPosType.ThousandTower:
			UISaoDangThousand.PageType = bPageUp ? 1 : 2;
			break;
            case GoodsPosType.Depot:
            UIDepot.changePage(bPageUp);
            break;
            case GoodsPosType.UIGenieUpDecompose:
            UIGenieDecompose.pageType = bPageUp ? 1 : 2;
			break;
		}
	}
}
