using UnityEngine;

/// <summary>
/// The totem window's equip panel (UITotem): the player's rune slots Item_Pos1..8, each showing
/// its rune, or locked until the thousand-tower floor that opens it. A slot's tap selects its
/// rune and has the window open the rune list for it (UITotem.ShowTotemEQListType).
/// </summary>
public class UIMyTotem : MonoBehaviour
{
    private const int MaxPos = 8;

    /// <summary>
    /// The id of the rune in the selected slot; 0 for none.
    /// </summary>
    public static int CurSelectRuneID;
    /// <summary>
    /// Set when the selected slot's rune changed (taken off), for the panel to show it again.
    /// </summary>
    public static bool RefreshSelectPos;

    /// <summary>
    /// The slot selected, 1 to 8; 0 for none.
    /// </summary>
    int curSelectPos = 0;

    public void Show()
    {
        gameObject.SetActive(true);
        ShowSlots();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows each slot's rune (its name and level) and its lock.
    /// </summary>
    void ShowSlots()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        for (int pos = 1; pos <= MaxPos; pos++)
        {
            Transform slot = transform.FindChild("Item_Pos" + pos);
            MyTotemRuneInfo rune = player.GetRuneByID(player.GetEquipRuneByPos(pos));
            TotemRuneInfo info = rune == null ? null : UnitySingleton<DataManager>.Instance.GetTotemRuneByIndex(rune.TotemRuneIndex);
            slot.FindChild("LabInfo").GetComponent<UILabel>().text = info == null ? string.Empty : info.GetName() + "LV." + rune.TotemRuneLevel;
            slot.FindChild("SprLock").gameObject.SetActive(UnitySingleton<DataManager>.Instance.GetRunePosLevelLimit(pos) > player.m_ThousandOverLayer);
        }
    }

    public void _OnClick(string btnName)
    {
        if (!btnName.StartsWith("Item_Pos"))
            return;
        int pos = int.Parse(btnName.Replace("Item_Pos", string.Empty));
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        int limit = UnitySingleton<DataManager>.Instance.GetRunePosLevelLimit(pos);
        if (limit > player.m_ThousandOverLayer)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, string.Format(UnitySingleton<DataManager>.Instance.GetString(501552), limit));
            return;
        }
        curSelectPos = pos;
        CurSelectRuneID = player.GetEquipRuneByPos(pos);
        UITotem.ShowTotemEQListType = 1;
    }

    void FixedUpdate()
    {
        if (RefreshSelectPos)
        {
            RefreshSelectPos = false;
            CurSelectRuneID = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipRuneByPos(curSelectPos);
            ShowSlots();
        }
    }
}
