using UnityEngine;

/// <summary>
/// The totem window's breakdown panel (UITotem). Its content is not in this build; it shows and
/// hides.
/// </summary>
public class UITotemDecompose : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
