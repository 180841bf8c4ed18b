using UnityEngine;

/// <summary>
/// The settings window's page 3 (UISysSetting, its tab Btn_Social): the social settings
/// (UISocialSetting, on the same page) show and hide with it.
/// </summary>
public class UINotificationSetting : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
        GetComponent<UISocialSetting>().Show();
    }

    public void Hide()
    {
        GetComponent<UISocialSetting>().Hide();
    }
}
