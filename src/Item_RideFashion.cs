using UnityEngine;

/// <summary>
/// A row of the mount's looks (UIRideFashion): the look's name, whether it is in use or still
/// locked (its rank not reached), and whether it is the one shown. A click shows it.
/// </summary>
public class Item_RideFashion : MonoBehaviour
{
    bool bInit = false;
    UILabel labName;
    GameObject objUse;
    GameObject objLock;
    GameObject objCheck;

    RideIllsionInfo info;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        objUse = transform.FindChild("SprUse").gameObject;
        objLock = transform.FindChild("SprLock").gameObject;
        objCheck = transform.FindChild("Check").gameObject;
    }

    /// <summary>
    /// Shows that look, for a mount of rank playerRank using the look useRID, with the look
    /// showRID shown.
    /// </summary>
    public void SetData(RideIllsionInfo info, int playerRank, int useRID, uint showRID)
    {
        InitComponent();
        this.info = info;
        gameObject.SetActive(true);
        labName.text = UnitySingleton<DataManager>.Instance.GetString(info.NameIndex);
        refreshMe(useRID, playerRank, (int)showRID);
    }

    /// <summary>
    /// Shows the row's look again as in use, locked and shown or not.
    /// </summary>
    public void refreshMe(int useRID, int playerRank, int showRID)
    {
        if (info == null)
            return;
        objUse.SetActive(info.Rank == useRID);
        objLock.SetActive(info.Rank > playerRank);
        SetCheckState((uint)showRID);
    }

    /// <summary>
    /// Marks the row when its look is the one shown.
    /// </summary>
    public void SetCheckState(uint showRID)
    {
        if (info == null)
            return;
        objCheck.SetActive(info.Rank == showRID);
    }

    public void OnClick()
    {
        if (info != null)
            UIRideFashion.wantShowFID = (uint)info.Rank;
    }

    public void Hide()
    {
        info = null;
        gameObject.SetActive(false);
    }
}
