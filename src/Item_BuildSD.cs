using UnityEngine;

/// <summary>
/// An entry of the building skill help: a skill of the ridden building and its level.
/// </summary>
public class Item_BuildSD : MonoBehaviour
{
    /// <summary>
    /// Shows the entry for that skill at that level.
    /// </summary>
    public void SetData(int sID, int sLV)
    {
        gameObject.SetActive(true);
        transform.FindChild("Lab_Lv").GetComponent<UILabel>().text = sLV.ToString();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
