using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild war tab of the own-guild screen (UIMyTrade): a row per war office with its officer
/// (Item_TWarJob; a tap lists the members to appoint to it or dismiss from it, Item_TWAppM), the
/// strongholds and who holds them (Item_TradeBlwark), the last war's fighters (Item_TradeBattleM)
/// and teams (Item_TradeWResult). The rows are clones of each list's first row.
/// </summary>
public class UIMyTradeWar : MonoBehaviour
{
    /// <summary>
    /// Set when the war's officers changed (the answer to an appointment): the next FixedUpdate
    /// shows them again.
    /// </summary>
    public static bool bRefresh;

    /// <summary>
    /// The office whose appointment list shows; 0 while none does.
    /// </summary>
    int appointJob;

    public void Show()
    {
        gameObject.SetActive(true);
        TradeManager tm = UnitySingleton<TradeManager>.Instance;
        ShowJobs();
        for (int i = 0; i < tm.tradeConfig.blwarks.Count; i++)
            Row<Item_TradeBlwark>("Blwarks/Item_TradeBlwark", i).InitItem(tm.tradeConfig.blwarks[i]);
        for (int i = 0; i < tm.warFighters.Count; i++)
            Row<Item_TradeBattleM>("Fighters/Item_TradeBattleM", i).SetData(tm.warFighters[i]);
        for (int i = 0; i < tm.warTeams.Count; i++)
            Row<Item_TradeWResult>("Teams/Item_TradeWResult", i).SetData(i + 1, tm.warTeams[i].szName, tm.warTeams[i].score);
    }

    public void Hide()
    {
        CloseAppoint();
        gameObject.SetActive(false);
    }

    void ShowJobs()
    {
        List<TradeJobInfo> jobs = UnitySingleton<TradeManager>.Instance.tradeConfig.warJobs;
        for (int i = 0; i < jobs.Count; i++)
        {
            Item_TWarJob row = Row<Item_TWarJob>("Jobs/Item_TWarJob", i);
            row.gameObject.SetActive(true);
            row.SetData(UnitySingleton<TradeManager>.Instance.GetWarOfficial(jobs[i].Job), jobs[i].Job);
        }
    }

    /// <summary>
    /// A tap on an office's row (Item_TWarJob, or its clone Item_TWarJob_INDEX): lists the trade's
    /// members to appoint to that office.
    /// </summary>
    public void ChoseJob(string rowName)
    {
        int index;
        int.TryParse(rowName.Replace("Item_TWarJob", string.Empty).TrimStart('_'), out index);
        appointJob = UnitySingleton<TradeManager>.Instance.tradeConfig.warJobs[index].Job;
        ShowAppoint();
    }

    void ShowAppoint()
    {
        if (appointJob == 0)
            return;
        TradeManager tm = UnitySingleton<TradeManager>.Instance;
        transform.FindChild("UIAppoint").gameObject.SetActive(true);
        TradeWarOffcialInfo official = tm.GetWarOfficial(appointJob);
        for (int i = 0; i < tm.members.Count; i++)
            Row<Item_TWAppM>("UIAppoint/Item_TWAppM", i).SetData(tm.members[i], appointJob, official == null ? 0 : official.nRoleID);
    }

    public void CloseAppoint()
    {
        appointJob = 0;
        transform.FindChild("UIAppoint").gameObject.SetActive(false);
    }

    T Row<T>(string template, int index) where T : Component
    {
        return UIManager.ListRow(transform.FindChild(template), index).GetComponent<T>();
    }

    void FixedUpdate()
    {
        if (bRefresh)
        {
            bRefresh = false;
            ShowJobs();
            ShowAppoint();
        }
    }
}
