using UnityEngine;

/// <summary>
/// The totem window's equip panel (UITotem): the player's rune slots. Its slots and rune info are
/// not in this build; it keeps the rune selected and the request to refresh the selected slot.
/// </summary>
public class UIMyTotem : MonoBehaviour
{
    /// <summary>
    /// The id of the rune in the selected slot; 0 for none.
    /// </summary>
    public static int CurSelectRuneID;
    /// <summary>
    /// Set when the selected slot's rune changed (taken off), for the panel to show it again.
    /// </summary>
    public static bool RefreshSelectPos;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
