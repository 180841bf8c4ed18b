using UnityEngine;

/// <summary>
/// The settings window's audio page (UISysSetting page 4). Its controls are not in this build:
/// showing and hiding the page is all it does.
/// </summary>
public class UIAudioSetting : MonoBehaviour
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
