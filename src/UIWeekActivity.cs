using UnityEngine;

/// <summary>
/// The week's activities preview of the activity window (btn_Preview). Its list is not in this
/// build: the page shows.
/// </summary>
public class UIWeekActivity : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
