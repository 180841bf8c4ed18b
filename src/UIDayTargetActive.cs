using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The day-target panel of the activity window: its refresh flag, its tabs' red-dot checks, which
/// activities it lists, and the day's vitality: the points against the day's most, a row per
/// vitality goal (its name, the points it gives, the times done of the times it takes, its done
/// mark, and its go button where it names a way), cloned from Grid/Item_Vitality, and a row per
/// reward stage (the points it takes, its take button while reached and not taken, its taken
/// mark), cloned from Stages/Item_Stage. Below, a row per activity it lists
/// (ActiveList/Item_Active): under way, when it starts next, or the level it opens at, the times
/// done of its most, and the VIP's extra times.
/// </summary>
public class UIDayTargetActive : MonoBehaviour
{
    /// <summary>
    /// Set when the day's targets change, so the panel shows them again.
    /// </summary>
    public static bool bRefresh;

    /// <summary>
    /// Set when the timed activities' page, or the day's page, has something waiting (its tab's
    /// red dot).
    /// </summary>
    public static bool bHaveTimeRedTip;
    public static bool bNoTimeRedTip;

    /// <summary>
    /// The activity the page is to open at (its id); 0 for none.
    /// </summary>
    public static int jumpID;

    /// <summary>
    /// The activities the page lists (ActiveManager's list of that index): 1 the day's, 2 the
    /// timed ones.
    /// </summary>
    public int showType;

    /// <summary>
    /// Checks again whether a timed activity that is open has its red dot.
    /// </summary>
    public static void CheckRedTipHaveTime()
    {
        bHaveTimeRedTip = ListHasRedTip(2);
    }

    /// <summary>
    /// Checks again whether an activity of the day's that is open has its red dot, or a reward
    /// stage of the day's vitality is reached and not taken (state 0).
    /// </summary>
    public static void CheckRedTipNoTime()
    {
        bool stageWaiting = false;
        DataManager data = UnitySingleton<DataManager>.Instance;
        for (int i = 0; i < data.vitalityStage.Count; i++)
        {
            if (data.vitalityStage[i].areward.GoodIndex != 0 && data.GetVitalityStageState(data.vitalityStage[i].Index) == 0)
            {
                stageWaiting = true;
                break;
            }
        }
        bNoTimeRedTip = stageWaiting || ListHasRedTip(1);
    }

    /// <summary>
    /// Whether an open activity of ActiveManager's list of that index has its red dot.
    /// </summary>
    static bool ListHasRedTip(int type)
    {
        ActiveManager actives = UnitySingleton<ActiveManager>.Instance;
        List<ActiveInfo> list = actives.GetActiveListByDay(type);
        for (int i = 0; i < list.Count; i++)
        {
            if (actives.GetActiveIsOpen(list[i].ID) && actives.RedTip(list[i]))
                return true;
        }
        return false;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        DataManager data = UnitySingleton<DataManager>.Instance;
        transform.FindChild("Lab_Vitality").GetComponent<UILabel>().text = data.CurGameVitality + "/" + data.CurGameMaxVitality;
        Transform grid = transform.FindChild("Grid");
        GameObject item = grid.FindChild("Item_Vitality").gameObject;
        for (int i = 0; i < data.vitalityConfig.Count; i++)
        {
            VitalityInfo goal = data.vitalityConfig[i];
            Transform row = Row(grid, item, "Item_Vitality_" + goal.ScriptEnum);
            row.FindChild("Label_Name").GetComponent<UILabel>().text = data.GetString(goal.StringID);
            row.FindChild("Label_Point").GetComponent<UILabel>().text = goal.Point.ToString();
            MyDayActiveInfo done = data.GetMyDayActiveInfo(goal.ScriptEnum);
            row.FindChild("Label_Num").GetComponent<UILabel>().text = done.curval + "/" + goal.FinalValue;
            row.FindChild("IsOver").gameObject.SetActive(done.state == 1);
            GameObject go = row.FindChild("Btn_Go").gameObject;
            go.SetActive(goal.goInfo != null && done.state == 0);
            UIEventListener.Get(go).onClick = o => goal.goInfo.GoWay(0, null);
        }
        grid.GetComponent<UIGrid>().Reposition();

        Transform stages = transform.FindChild("Stages");
        GameObject stageItem = stages.FindChild("Item_Stage").gameObject;
        for (int i = 0; i < data.vitalityStage.Count; i++)
        {
            VitalityStageInfo stage = data.vitalityStage[i];
            Transform row = Row(stages, stageItem, "Item_Stage_" + stage.Index);
            row.FindChild("Lab_Need").GetComponent<UILabel>().text = stage.Goal.ToString();
            // State 0: reached and not taken; 1: taken.
            int state = data.GetVitalityStageState(stage.Index);
            GameObject get = row.FindChild("Btn_Get").gameObject;
            get.SetActive(state == 0);
            UIEventListener.Get(get).onClick = o =>
            {
                MSGC2S_MISC_VITALITY_REWARD take = new MSGC2S_MISC_VITALITY_REWARD();
                take.nType = 1;
                take.nVitalityID = stage.Index;
                UnitySingleton<NetManager>.Instance.SendMsg(take);
            };
            row.FindChild("IsGet").gameObject.SetActive(state == 1);
        }

        ActiveManager actives = UnitySingleton<ActiveManager>.Instance;
        Transform list = transform.FindChild("ActiveList");
        GameObject activeItem = list.FindChild("Item_Active").gameObject;
        for (int i = list.childCount - 1; i >= 0; i--)
        {
            if (list.GetChild(i).gameObject != activeItem)
                DestroyImmediate(list.GetChild(i).gameObject);
        }
        foreach (ActiveInfo info in actives.GetActiveListByDay(showType))
        {
            GameObject row = NGUITools.AddChild(list.gameObject, activeItem);
            row.name = "Item_Active_" + info.ID;
            row.SetActive(true);
            // State 0: the role's level is below the activity's.
            string time = actives.GetActiveState(info.ID) == 0 ? string.Format(data.GetString(920101), info.LevelLimit)
                : actives.GetActiveIsOpen(info.ID) ? data.GetString(1010401) : actives.GetActiveNextTime(info.ID);
            row.transform.FindChild("Label_Time").GetComponent<UILabel>().text = time;
            row.transform.FindChild("Label_Count").GetComponent<UILabel>().text = actives.GetActiveCountStr(info.ID);
            row.transform.FindChild("Label_Vip").GetComponent<UILabel>().text = actives.GetVipCountStr(info.ID);
        }
        list.GetComponent<UIGrid>().Reposition();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The list's row of that name, shown; cloned from item the first time.
    /// </summary>
    static Transform Row(Transform list, GameObject item, string name)
    {
        Transform row = list.FindChild(name);
        if (row == null)
        {
            row = NGUITools.AddChild(list.gameObject, item).transform;
            row.name = name;
        }
        row.gameObject.SetActive(true);
        return row;
    }

    /// <summary>
    /// The panel shows the day's targets again once they change.
    /// </summary>
    void FixedUpdate()
    {
        if (bRefresh)
        {
            bRefresh = false;
            Show();
        }
    }
}
