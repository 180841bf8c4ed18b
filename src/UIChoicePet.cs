using UnityEngine;

/// <summary>
/// The pet window's frame around the pet list while a pet to use up in a rank-up is picked
/// (UIPet's UI_ChoicePet).
/// </summary>
public class UIChoicePet : MonoBehaviour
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
