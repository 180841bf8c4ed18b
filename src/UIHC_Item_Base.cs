using UnityEngine;

/// <summary>
/// One entry of a list of the compose window (UIHeCheng): it holds a value (a type, or a goods
/// index) and shows it. Value 0 is an entry the list does not use, hidden.
/// </summary>
public class UIHC_Item_Base : MonoBehaviour
{
    /// <summary>
    /// The value the entry shows; 0 for none.
    /// </summary>
    public int value;

    /// <summary>
    /// Shows the value at that place of the list (0 hides the entry). The entry is named after
    /// its place, so the list keeps its order and each entry is found by place.
    /// </summary>
    public virtual void SetData(int value, int index)
    {
        this.value = value;
        gameObject.name = "Item" + index;
        gameObject.SetActive(value > 0);
    }
}
