/*
 * Panel listing up to six ways to obtain goods, filling child slots from a list of link IDs.
 */
using UnityEngine;


public class UIGoodsWay : UnityEngine.MonoBehaviour
{
    bool bInit = false;

    /// <summary>
    /// Six slots, bound once to the children Item_GoWay1 through Item_GoWay6.
    /// </summary>
    ItemGWayInfo[] items = new ItemGWayInfo[6];

    void InitComponent()
    {
        if (bInit) return;
        bInit = true;

        for (int i = 0; i < 6; ++i)
        {
            items[i] = this.transform.FindChild("ObjGo/Item_GoWay" + (i + 1)).GetComponent<ItemGWayInfo>();
        }
    }

    public void ShowLinkWay()
    {
        gameObject.SetActive(true);
    }

    public void HideLinkWay()
    {
        gameObject.SetActive(false);
    }

    public void SetData(string[] showL)
    {
        InitComponent();

        // A null list leaves every slot as it was.
        if(showL == null)
        {
            return;
        }
        for (int i = 0; i < 6; ++i)
        {
            if (i < showL.Length)
            {
                int _id = 0;
                // Entries that fail to parse, entries that are not positive, and slots past the
                // list end are hidden: ["12","x"] fills slot 0 and hides slots 1 to 5.
                int.TryParse(showL[i], out _id);
                if (_id > 0)
                {
                    items[i].SetData(UnitySingleton<DataManager>.Instance.GetLinkInfoById(_id));
                }
                else
                {
                    items[i].Hide();
                }
            }
            else
            {
                items[i].Hide();
            }
        }
    }
}
