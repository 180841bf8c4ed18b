using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The wing window's goods chooser (UIWingSystem's UIChoseEquip): shows, for an operation, the
/// goods the player may choose from. The list is set before the chooser shows (SetShowlist).
/// </summary>
public class UIWingOpera : MonoBehaviour
{
    /// <summary>
    /// The goods to choose from, and the slot the choice is for.
    /// </summary>
    public static List<Goods> showList = new List<Goods>();
    public static int showPos;

    /// <summary>
    /// The operation the chooser shows for (UIWingSystem.GoodOperate's type).
    /// </summary>
    public int operaType;

    public static void SetShowlist(List<Goods> sl, int itemPos)
    {
        showList = sl ?? new List<Goods>();
        showPos = itemPos;
    }

    public void Show(int type)
    {
        operaType = type;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
