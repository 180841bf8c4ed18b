using UnityEngine;

/// <summary>
/// A row of the soul list (UIRideJP): the soul's name, the properties each one taken adds, and
/// how many of its goods the player holds.
/// </summary>
public class Item_RideJP : MonoBehaviour
{
    bool bInit = false;
    UILabel labName;
    UILabel labPro;
    UILabel labNum;

    RideGenieSoul soul;
    /// <summary>
    /// The list the row is shown in: 1 the mount's souls, else the genie's.
    /// </summary>
    int showType;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labPro = transform.FindChild("Lab_Pro").GetComponent<UILabel>();
        labNum = transform.FindChild("Lab_Num").GetComponent<UILabel>();
    }

    public void SetData(RideGenieSoul soul, int showType)
    {
        InitComponent();
        this.soul = soul;
        this.showType = showType;
        labName.text = UnitySingleton<DataManager>.Instance.GetString(soul.NameIndex);
        string pro = string.Empty;
        for (int i = 0; i < soul.pros.Count; i++)
        {
            if (pro.Length > 0)
                pro += "\n";
            pro += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(soul.pros[i].Type, soul.pros[i].Value);
        }
        labPro.text = pro;
        ShowNum();
        gameObject.SetActive(true);
    }

    void ShowNum()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        labNum.text = player == null ? "0" : player.GetSameGoodsNum(soul.GoodIndex).ToString();
    }

    /// <summary>
    /// Shows the row again when it shows the soul of that id (its goods changed).
    /// </summary>
    public void RefreshByID(uint soulID)
    {
        if (soul != null && soul.ID == soulID)
            ShowNum();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
