using UnityEngine;

/// <summary>
/// The wing refine tab's slot of the worn wing (UIWingRefine): the wing's icon.
/// </summary>
public class Item_WingRefine : MonoBehaviour
{
    /// <summary>
    /// The wing shown; null for none.
    /// </summary>
    public Goods wing;

    /// <summary>
    /// Shows the wing; null shows an empty slot.
    /// </summary>
    public void ShowWing(Goods gs)
    {
        wing = gs;
        Item_Good item = transform.FindChild("Item_Goods").GetComponent<Item_Good>();
        if (gs == null)
            item.ShowEmpty();
        else
            item.SetData(gs, 0, true);
    }
}
