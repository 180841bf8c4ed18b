using UnityEngine;

/// <summary>
/// The totem window's exchange panel (UITotem). Its content is not in this build; it shows and
/// hides.
/// </summary>
public class UITotemExchange : MonoBehaviour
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
