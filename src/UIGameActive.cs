using System;
using UnityEngine;
using ProtoBuf;
using Script.GuidClick;
using Assets.Script.Common;
using GameData;

/// <summary>
/// 活动系统界面，日常活动、时间活动
/// </summary>
public class UIGameActive : UIWindow
{
    /// <summary>下一次要显示的类型</summary>
    public static UIGACITVE_TYPE wanShowUI = UIGACITVE_TYPE.NULL;
    /// <summary>需要重新显示当前界面</summary>
    public static bool NeedReShowType = false;

    /// <summary> 标题目录 </summary>
    private UILabel labSysTime;
    /// <summary> 显示选中的键 </summary>
    Transform tranCheck;

    /// <summary> 当前显示的页面 </summary>
    public static UIGACITVE_TYPE curShowUIType = UIGACITVE_TYPE.NULL;
    /// <summary> 日常活动页面 </summary>
    private UIDayTargetActive uiDayTargetActive;
    /// <summary> 回归系统页面 </summary>
    private UIBackActive uiBackSystem;
    /// <summary> 标题键组 </summary>
    GameObject objOtherBtn;

    //购买次数页
    UICopyRoomVipBuy rVipBuy;

    /// <summary>
    /// 刷新VIP购买次数
    /// </summary>
    public static bool up_vip_buy_cout = false;


    /// <summary>日常按钮父节点</summary>
    private Transform obTogDayNormal;
    /// <summary>时间活动按钮父节点</summary>
    private Transform obTogTimeNormal;
    /// <summary>回归系统按钮父节点</summary>
    private Transform obTogBackSystem;

    // 离线时间
    UILabel labOfflineTime;
    ParticleSystem psOffline1;
    ParticleSystem psOffline2;

    // 周活动
    UIWeekActivity uiWA;

    /// <summary>
    /// 活动系统有奖励可领取红点——有时间日常活动
    /// </summary>
    GameObject objRedTHaveTime;
    /// <summary>
    /// 活动系统有奖励可领取红点——无时间日常活动
    /// </summary>
    GameObject objRedTNoTime;
    /// <summary>
    /// 活动系统有奖励可领取红点——回归系统活动
    /// </summary>
    GameObject objRedTBack;

    /// <summary>
    /// 每次刷新
    /// </summary>
    public static bool bRefreshTip = false;

    /// <summary>
    /// True when any of the three tabs has a reward waiting; it reads the cached flags and does not
    /// recheck them.
    /// </summary>
    public static bool ActiveRedTip
    {
        get
        {
            return UIDayTargetActive.bHaveTimeRedTip || UIDayTargetActive.bNoTimeRedTip || UIBackActive.HaveRedTip;
        }
    }

    public void CheckRedTip()
    {
        UIDayTargetActive.CheckRedTipHaveTime();
        UIDayTargetActive.CheckRedTipNoTime();
        UIBackActive.CheckHaveRedTip();
        // Each tab's red dot shows the flag checked just above, so all three flags must be
        // refreshed before the dots are set.
        objRedTHaveTime.SetActive(UIDayTargetActive.bNoTimeRedTip);
        objRedTNoTime.SetActive(UIDayTargetActive.bHaveTimeRedTip);
        objRedTBack.SetActive(UIBackActive.HaveRedTip);
    }

    /// <summary>
    /// Static flags set from outside are read once per fixed step and then cleared, so each request
    /// is handled exactly once.
    /// </summary>
    void FixedUpdate()
    {
        if (bRefreshTip)
        {
            bRefreshTip = false;
            CheckRedTip();
        }
        if (RefreshRedTip)
        {
            RefreshRedTip = false;
            CheckRedTip();
        }

        if (NeedReShowType)
        {
            // The tab is reopened only when a nonzero target type is set; a cleared request still
            // clears the flag.
            if (wanShowUI > 0)
                _SetUIData();
            NeedReShowType = false;
        }

        UpdateSystemTime();

        if (up_vip_buy_cout)
        {
            if (rVipBuy != null)
                rVipBuy.Hide();

            up_vip_buy_cout = false;
        }

        // 离线时间
        if (up_offline_time)
        {
            labOfflineTime.text = MySingleton<Helper>.Instance.
                SetLastTimeShow(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("OFFLINEAF_TIME"), 3);
            up_offline_time = false;
        }
        // 领取 
        if (up_offlinetime_get > 0)
        {
            UpdateOfflineEffect();
            SetOfflineUpdate();
            up_offlinetime_get = 0;
        }
    }
    static bool up_offline_time = false;
    static int up_offlinetime_get = 0;
    public static void SetOfflineUpdate()
    {
        up_offline_time = true;
    }
    public static void SetOfflineGet(int index)
    {
        up_offlinetime_get = index;
    }
    /// <summary>
    /// Only index 4 or 5 has an effect; other indexes refresh the label and play nothing.
    /// </summary>
    void UpdateOfflineEffect()
    {
        if (up_offlinetime_get == 4)
        {
            psOffline1.gameObject.SetActive(true);
            psOffline1.Play();
        }
        else if (up_offlinetime_get == 5)
        {
            psOffline2.gameObject.SetActive(true);
            psOffline2.Play();
        }
    }

    string strBase = string.Empty;
    float refreshTime = 1.0f;
    /// <summary>
    /// The clock label is rebuilt about once a second, not every step; the 0.01 margin absorbs
    /// float drift.
    /// </summary>
    void UpdateSystemTime()
    {
        refreshTime -= Time.deltaTime;
        if (refreshTime <= 0.01f)
        {
            refreshTime = 1f;
            System.DateTime dt = Helper.GetServerUTCTime();
            labSysTime.text = string.Format(strBase, dt.ToString("HH:mm:ss"));
        }
    }

    static bool _haveRewrdCanGet = false;
    /// <summary>
    /// 有活动奖励可以领取
    /// </summary>
    public static bool HaveRewardCanGet
    {
        get
        {
            return _haveRewrdCanGet;
        }
        // The global red-dot refresh runs only when the value actually changes, so repeated sets
        // of the same value cost nothing.
        set
        {
            bool isp = (_haveRewrdCanGet != value);
            _haveRewrdCanGet = value;
            if (isp)
            {
                // 更新
                UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
            }
        }
    }
    /// <summary>
    /// 检查奖励领取
    /// </summary>
    public static void CheckHaveDayVitalityReward()
    {
        // Reset first so the flag goes false when no stage qualifies; only stages with a reward
        // item are checked, and state 0 sets it.
        HaveRewardCanGet = false;
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.vitalityStage.Count; i++)
        {
            if (UnitySingleton<DataManager>.Instance.vitalityStage[i].areward.GoodIndex == 0)
                continue;
            int state = UnitySingleton<DataManager>.Instance.GetVitalityStageState(UnitySingleton<DataManager>.Instance.vitalityStage[i].Index);
            if (state == 0)
            {
                HaveRewardCanGet = true;
                return; // 找到 一个就行了
            }
        }
    }


    int curTYpe = 0;

    public override void InitUI()
    {
        base.InitUI();

        tranCheck = transform.FindChild("toggle/sprCheck");
        uiDayTargetActive = transform.FindChild("UIDayTarget").GetComponent<UIDayTargetActive>();

        rVipBuy = transform.FindChild("BuyInfo").GetComponent<UICopyRoomVipBuy>();
        rVipBuy.Init();

        uiBackSystem = transform.FindChild("UIBackSystem").GetComponent<UIBackActive>();
        objOtherBtn = transform.FindChild("toggle/GameActive").gameObject;
        labSysTime = transform.FindChild("Label_SysTime").GetComponent<UILabel>();
        strBase = UnitySingleton<DataManager>.Instance.GetString(100489);
        obTogDayNormal = objOtherBtn.transform.FindChild("btn_Active");
        obTogTimeNormal = objOtherBtn.transform.FindChild("btn_TimeActive");
        obTogBackSystem = objOtherBtn.transform.FindChild("btn_Back");
        objRedTHaveTime = obTogDayNormal.FindChild("RedTip").gameObject;
        objRedTNoTime = obTogTimeNormal.FindChild("RedTip").gameObject;
        objRedTBack = objOtherBtn.transform.FindChild("btn_Back/RedTip").gameObject;

        labOfflineTime = transform.FindChild("Item/labTime").GetComponent<UILabel>();
        psOffline1 = transform.FindChild("UIDayTarget/Effect_ExpUp").GetComponent<ParticleSystem>();
        psOffline2 = transform.FindChild("UIDayTarget/Effect_ExpUp2").GetComponent<ParticleSystem>();

        // The tab button group is placed from code, which overrides any position set in the
        // prefab.
        objOtherBtn.transform.localPosition = new Vector3(0f, 38f, 0f);
        uiWA = transform.FindChild("UIWeekActivity").GetComponent<UIWeekActivity>();
    }
    public override void Show()
    {
        // The offline label is queued before the base Show, so it is drawn on the first fixed step
        // after opening.
        SetOfflineUpdate();
        base.Show();

        CheckRedTip();

        // With no tab requested, a waiting timed-activity reward opens that tab, unless jumpID is
        // set.
        if (wanShowUI == UIGACITVE_TYPE.NULL && UIDayTargetActive.bHaveTimeRedTip && UIDayTargetActive.jumpID <= 0)
            wanShowUI = UIGACITVE_TYPE.TIMEACTIVE;

        // Clearing the current type makes ShowByType skip its same-type early return, so the page
        // reloads on every open.
        curShowUIType = UIGACITVE_TYPE.NULL;
        _SetUIData();
    }

    /// <summary>
    /// 设置UI数据
    /// </summary>
    void _SetUIData()
    {
        if (wanShowUI == UIGACITVE_TYPE.NULL)
            ShowByType(UIGACITVE_TYPE.DAYACTIVE);
        else
        {   // 选择下一个打开
            ShowByType(wanShowUI);
            wanShowUI = UIGACITVE_TYPE.NULL;
        }
        System.DateTime dt = Helper.GetServerUTCTime();
        labSysTime.text = string.Format(strBase, dt.ToString("HH:mm:ss"));

        CheckHaveDayVitalityReward();
    }

    public void MyHide()
    {
        curShowUIType = UIGACITVE_TYPE.NULL;
        CloseCurUI();
        base.Hide();
    }
    public override void Hide()
    {
        MyHide();
    }
    /// <summary>
    /// 关闭正在显示的界面
    /// </summary>
    void CloseCurUI()
    {
        // Switching between the two day-target tabs keeps the same page; only the other page is
        // hidden.
        switch (curShowUIType)
        {
            case UIGACITVE_TYPE.DAYACTIVE:
            case UIGACITVE_TYPE.TIMEACTIVE:
                uiBackSystem.Hide();
                break;
            case UIGACITVE_TYPE.BACKSYSTEM:
                uiDayTargetActive.Hide();
                break;
        }
    }
    /// <summary>
    /// 显示类型
    /// </summary>
    void ShowByType(UIGACITVE_TYPE tYpe)
    {
        // Selecting the tab already shown does nothing.
        if (curShowUIType == tYpe)
            return;

        curShowUIType = tYpe;
        CloseCurUI();
        SetCheckPos(curShowUIType);

        switch (curShowUIType)
        {
            case UIGACITVE_TYPE.DAYACTIVE:
                curTYpe = 1;
                uiDayTargetActive.showType = 1;
                uiDayTargetActive.Show();
                break;
            case UIGACITVE_TYPE.TIMEACTIVE:
                curTYpe = 1;
                uiDayTargetActive.showType = 2;
                uiDayTargetActive.Show();
                break;
            case UIGACITVE_TYPE.BACKSYSTEM:
                curTYpe = 2;
                uiBackSystem.Show();
                break;
        }
    }
    /// <summary>
    /// 设置显示标志
    /// </summary>
    void SetCheckPos(UIGACITVE_TYPE cType)
    {
        switch (cType)
        {
            case UIGACITVE_TYPE.DAYACTIVE:
                tranCheck.parent = obTogDayNormal;
                break;
            case UIGACITVE_TYPE.TIMEACTIVE:
                tranCheck.parent = obTogTimeNormal;
                break;
            case UIGACITVE_TYPE.BACKSYSTEM:
                tranCheck.parent = obTogBackSystem;
                break;
        }
        tranCheck.localPosition = Vector3.zero;
    }
    void ShowActiveByType(int typeid)
    {
        if (typeid > 0)
        {
            obTogDayNormal.gameObject.SetActive(typeid == 1);
            obTogTimeNormal.gameObject.SetActive(typeid == 1);
            obTogBackSystem.gameObject.SetActive(typeid == 2);
        }
    }

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "btn_CloseActive": // 关闭
                MyHide();
                break;
            case "btn_Active":
                ShowByType(UIGACITVE_TYPE.DAYACTIVE);
                break;
            case "btn_TimeActive":
                ShowByType(UIGACITVE_TYPE.TIMEACTIVE);
                break;
            case "btn_Back":
                ShowByType(UIGACITVE_TYPE.BACKSYSTEM);
                break;
            case "OffilneTime":
                UnitySingleton<UIManager>.Instance.ShowNoGoodTip(700101);
                break;
            case "btn_Preview":
                uiWA.Show();
                break;
        }
    }
    // 选择购买次数
    public void _OnClickBuyCout(int roomindex)
    {
        if (rVipBuy != null)
            rVipBuy.ShowBuyInfo(UnitySingleton<DataManager>.Instance.GetAcCopyinfoByID(roomindex));
    }

    // 设置引导
    internal static void SetGoWayInfo(GoWayInfo gwInfo)
    {        
        wanShowUI = (UIGACITVE_TYPE)gwInfo.SpecialType;
        // An open window reloads on its next fixed step; a closed one uses wanShowUI the next time
        // Show runs.
        NeedReShowType = UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIGameActive);
    }

    public static bool RefreshRedTip = false;
}

public class MyDayActiveInfo
{
    /// <summary>活动ID</summary>
    public int scriptidx;
    /// <summary>当前杀怪数量</summary>
    public int curval;
    /// <summary>当前状态（已领，未开始，未完成，可领）</summary>
    public int state;
    /// <summary>当前获得的活跃点</summary>
    public int curPoint;

}
