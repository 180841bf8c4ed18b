using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 进入组队界面收取战贴提示窗口
/// </summary>
public class UITeamApplyTip : UIWindow {
    //	All first
    private bool bInit;

    //	Parameter
    private UIPanel PanelInvite;
    private GameObject Item_TeamInfo;
    private UIGrid Grid;
    private UIScrollView uiSc;

    public static uint TeamID; //战队ID
    public static uint PlayID; //请求者ID

    /// <summary>
    /// 初始化要用到的所有组件
    /// </summary>
    private void Init() {
        PanelInvite = transform.FindChild("PanelInvite").GetComponent<UIPanel>();
        uiSc = PanelInvite.transform.GetComponent<UIScrollView>();
        Item_TeamInfo = PanelInvite.transform.FindChild("Item_TeamInfo").gameObject;
        Grid = PanelInvite.transform.FindChild("Grid").GetComponent<UIGrid>();
    }

    /// <summary>
    /// 直接显示
    /// </summary>
    public override void Show() {
        ShowTemp();
        base.Show();
    }

    /// <summary>
    /// 显示内容
    /// </summary>
    private void ShowTemp() {
        //	先删除所有子节点
        int count = Grid.transform.childCount;
        // Unity's Destroy takes effect at the end of the frame, so the old rows still count as
        // children of the grid until then.
        for (int i = 0; i < count; i++) {
            Destroy(Grid.transform.GetChild(i).gameObject);
        }

        //	更新
        List<MSGS2C_QUESTIFAGREED2JOINTEAM> teamInvite = UnitySingleton<TeamManager>.Instance.teamInvite;
        for (int i = 0; i < teamInvite.Count; i++) {
            GameObject go = Instantiate(Item_TeamInfo) as GameObject;
            go.transform.parent = Grid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.transform.name = "ID_" + i;
            go.transform.GetComponent<Item_TeamApplyTip>().SetDate(teamInvite[i]);
            go.SetActive(true);
        }
        Grid.repositionNow = true;
        // This assumes teamInvite has at least one entry. The old rows, waiting to be destroyed,
        // still come first, so the first new row is child count.
        Grid.GetChild(count).transform.GetComponent<UIToggle>().value = true;
        // By default the first invitation is the one that gets accepted, so it matches the toggle
        // that is preselected.
        TeamID = teamInvite[0].dwTeamID;
        PlayID = teamInvite[0].dwReqUserID;
    }

    #region NGUI回调函数

    /// <summary>
    /// 点击进入战队
    /// </summary>
    public void SayYesJoin() {
        // This always answers whichever TeamID and PlayID were stored last. They are static, so
        // they are shared across every instance of the window.
        MSGC2S_ANSWERINVITE2TEAM msg = new MSGC2S_ANSWERINVITE2TEAM();
        msg.dwTeamID = TeamID;
        msg.dwReqUserID = PlayID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
        Hide();
    }

    #endregion

    #region 覆盖父类的函数

    /// <summary>
    /// 隐藏显示
    /// </summary>
    public override void Hide() {
        // Closing the window by any route drops every pending invitation, including the ones that
        // were not answered.
        UnitySingleton<TeamManager>.Instance.teamInvite.Clear();
        UnitySingleton<UIManager>.Instance.UpdateBtnTeamAdmin();
        base.Hide();
    }

    /// <summary>
    /// 初始化脚本
    /// </summary>
    public override void InitUI() {
        Init();
        base.InitUI();
    }

    #endregion
}
