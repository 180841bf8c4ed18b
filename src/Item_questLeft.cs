using UnityEngine;

/// <summary>
/// One row of the left panel's quest list: the quest's title, its goal and count, the mark that
/// it can be handed in, and the time left of a timed quest. The row is named after its quest
/// ("ItemQuest_type_state_group_quest"), the name the window's OnClick reads when it is clicked.
/// </summary>
public class Item_questLeft : MonoBehaviour
{
    int timeLeft;

    /// <summary>
    /// Shows a quest on the row: bShC shows the mark that it can be handed in. The time left is
    /// hidden until ShowTime gives it.
    /// </summary>
    public void SetData(string name, string type, string des, string num, bool bShC)
    {
        gameObject.name = name;
        transform.FindChild("Label_Type").GetComponent<UILabel>().text = type;
        transform.FindChild("Label_Des").GetComponent<UILabel>().text = des;
        transform.FindChild("Label_Num").GetComponent<UILabel>().text = num;
        transform.FindChild("Complete").gameObject.SetActive(bShC);
        StopTime();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        StopTime();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the time left (seconds) of the row's timed quest, of group gid and id qid, and counts
    /// it down each second to 0.
    /// </summary>
    public void ShowTime(int gid, int qid, int time)
    {
        timeLeft = time;
        transform.FindChild("Label_Time").gameObject.SetActive(true);
        ShowTimeLeft();
        CancelInvoke("CountDown");
        InvokeRepeating("CountDown", 1f, 1f);
    }

    void CountDown()
    {
        timeLeft--;
        ShowTimeLeft();
        if (timeLeft <= 0)
            CancelInvoke("CountDown");
    }

    void ShowTimeLeft()
    {
        transform.FindChild("Label_Time").GetComponent<UILabel>().text = MySingleton<Helper>.Instance.SetLastTimeShow(timeLeft);
    }

    void StopTime()
    {
        CancelInvoke("CountDown");
        timeLeft = 0;
        transform.FindChild("Label_Time").gameObject.SetActive(false);
    }

    /// <summary>
    /// A click on the row goes to the window's OnClick with the row's name.
    /// </summary>
    void OnClick()
    {
        UIWindow window = GetComponentInParent<UIWindow>();
        if (window != null)
            window.SendMessage("OnClick", gameObject.name, SendMessageOptions.DontRequireReceiver);
    }
}
