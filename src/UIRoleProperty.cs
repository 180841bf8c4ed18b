using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The property page of the role window (its default tab): the player's properties, one
/// Item_PropertyInfo row each in the property table's BaseInfo order (Sort), the world level the
/// server sends and its red dot, and the way to the titles.
/// </summary>
public class UIRoleProperty : UIWindow
{
    /// <summary>
    /// The world level, and its experience factor.
    /// </summary>
    public static int myWorldLv;
    public static float nFactor;

    /// <summary>
    /// Whether the property page has something waiting for the player (its red dot on the role
    /// window's tab): the world level is above the player's, so the factor adds to its experience.
    /// </summary>
    public static bool HaveRedTip;

    /// <summary>
    /// The sub-page to show when the page opens (the role window passes it on); 0 for the first.
    /// </summary>
    public static int sub_type_id;

    /// <summary>
    /// String of the world level line: the level, then the factor.
    /// </summary>
    const int StrWorldLv = 918001;

    int shownWorldLv = -1;
    float shownFactor;

    public override void Show()
    {
        base.Show();
        ShowProperty();
        shownWorldLv = -1;
    }

    /// <summary>
    /// One row a property of the table's BaseInfo, by Sort, each copied from the view's row and
    /// named Item_Pro_AddId.
    /// </summary>
    void ShowProperty()
    {
        AddtionConfig table = UnitySingleton<DataManager>.Instance.addtionConfig;
        if (table == null)
            return;
        List<GameBasePropertyInfo> pros = new List<GameBasePropertyInfo>(table.baseInfo);
        pros.Sort((a, b) => a.Sort.CompareTo(b.Sort));
        Transform grid = transform.FindChild("ProList/Grid");
        GameObject item = transform.FindChild("Item_PropertyInfo").gameObject;
        for (int i = 0; i < pros.Count; i++)
        {
            Transform row = grid.FindChild("Item_Pro_" + pros[i].AddId);
            if (row == null)
            {
                row = Instantiate(item).transform;
                row.name = "Item_Pro_" + pros[i].AddId;
                row.parent = grid;
                row.localScale = Vector3.one;
                row.gameObject.SetActive(true);
            }
            row.GetComponent<Item_PropertyInfo>().InitData(pros[i].AddId);
        }
        grid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Shows the world level once the server's differs from the one shown, and sets the red dot.
    /// </summary>
    void Update()
    {
        if (shownWorldLv == myWorldLv && shownFactor == nFactor)
            return;
        shownWorldLv = myWorldLv;
        shownFactor = nFactor;
        transform.FindChild("Lab_WorldLv").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(StrWorldLv), myWorldLv, nFactor);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        HaveRedTip = player != null && myWorldLv > player.byLevel;
        UIRoleMainCtrl.bRefreshRedTip = true;
    }

    public void _OnClick(string btnName)
    {
        if (btnName == "Btn_Title")
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITitleSystem);
    }
}
