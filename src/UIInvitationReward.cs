/// <summary>
/// The invitation rewards window (UI_ID_NAME.UIInvitationReward). Its list is not in this build:
/// only its red dot, which the invitation page (UIInvitation) shows.
/// </summary>
public class UIInvitationReward : UIWindow
{
    /// <summary>
    /// Set while a reward of the invitation targets can be taken (CheckRedTip).
    /// </summary>
    public static bool RedTip;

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
