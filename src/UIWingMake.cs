using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The wing window's make tab (UIWingSystem): the wing and the equipment put in for making. The
/// making itself (its table and messages) is not in this build; the tab holds what is put in.
/// </summary>
public class UIWingMake : MonoBehaviour
{
    /// <summary>
    /// The wing put in, and its slot; null for none.
    /// </summary>
    public Goods wing;
    public int wingPos;

    /// <summary>
    /// The equipment put in, by slot.
    /// </summary>
    public Dictionary<int, Goods> equips = new Dictionary<int, Goods>();

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void PutWingIn(Goods gs, int pos)
    {
        wing = gs;
        wingPos = pos;
    }

    public void PutEquipIn(Goods gs, int pos)
    {
        equips[pos] = gs;
    }
}
