using UnityEngine;

/// <summary>
/// The settings window's notification page (UISysSetting page 3). Its controls are not in this
/// build: showing and hiding the page is all it does.
/// </summary>
public class UINotificationSetting : MonoBehaviour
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
