using UnityEngine;

/// <summary>
/// The invitation rewards window (UI_ID_NAME.UIInvitationReward): a row per target of the
/// invitation table (Item_InvitationReward, clones of the first row), and its red dot, which the
/// invitation page (UIInvitation) shows.
/// </summary>
public class UIInvitationReward : UIWindow
{
    /// <summary>
    /// Set while a reward of the invitation targets can be taken (CheckRedTip).
    /// </summary>
    public static bool RedTip;

    /// <summary>
    /// Set when a target's reward was taken: the next FixedUpdate shows the rows again.
    /// </summary>
    public static bool bRefresh;

    public override void Show()
    {
        base.Show();
        ShowRows();
    }

    void ShowRows()
    {
        DataManager data = UnitySingleton<DataManager>.Instance;
        Transform first = transform.FindChild("Grid/Item_InvitationReward");
        int n = 0;
        for (int i = 0; i < data.invitationConfig.list.Count; i++)
        {
            InvitationSet set = data.invitationConfig.list[i];
            for (int j = 0; j < set.queue.Count; j++, n++)
            {
                UIManager.ListRow(first, n).GetComponent<Item_InvitationReward>().SetData(set.Index, set.queue[j]);
            }
        }
    }

    void FixedUpdate()
    {
        if (bRefresh)
        {
            bRefresh = false;
            ShowRows();
        }
    }

    /// <summary>
    /// Whether a reward of the invitation targets can be taken: a target of the invitation table
    /// reached (its value at FinalValue) whose reward was not taken. Keeps the answer in RedTip.
    /// </summary>
    public static bool CheckRedTip()
    {
        DataManager data = UnitySingleton<DataManager>.Instance;
        bool isShow = false;
        for (int i = 0; i < data.invitationConfig.list.Count && !isShow; i++)
        {
            InvitationSet set = data.invitationConfig.list[i];
            for (int j = 0; j < set.queue.Count; j++)
            {
                if (data.GetinvitationReward(set.Index, set.queue[j].Idx) != 1
                    && data.GetinvitationValue(set.Index, set.queue[j].Idx) >= set.queue[j].FinalValue)
                {
                    isShow = true;
                    break;
                }
            }
        }
        RedTip = isShow;
        return isShow;
    }
}
