using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The own-guild screen: a set of tabs, with only the curType tab shown, and red dots on the
/// building, approval and war buttons.
/// </summary>
public class UIMyTrade : MonoBehaviour
{
    /// <summary>
    /// The static flags are set from elsewhere and handled in the next FixedUpdate. Each one is
    /// cleared after it is handled.
    /// </summary>
    public static bool bRefreshMember;
    public static bool bRefreshCensor;
    public static bool bRefreshTradeWar;
    public static bool bSetNotice;
    public static bool bRefreshTradeState;
    public static bool bRefreshDayReward;
    public static bool bMemberAddOrDel;
    public static bool bRefreshSocialData;
    public static bool bRefreshTradeBoss;
    private Transform tranCheck;
    private bool bInit;
    private TradeUIType curType;
    /// <summary>
    /// A tab requested before the screen opens, for example by a go-way link. Show uses it once and
    /// then resets it to NULL.
    /// </summary>
    public static TradeUIType wanShowUI;
    private UITradeMembers uiTradeMember;
    private UITradeCensor uiTradeCensor;
    private UIMyTradeWar uiTradeWar;
    private UITradeLog uiTradeLog;
    private UITradeActive uiTradeBuilding;
    private UITradeSocialInfo uiTradeSocial;
    private GameObject objBuildTip;
    private GameObject objCencerTip;
    private GameObject objWarTip;
    private static Dictionary<string, int> clickMap;

    public void Show()
    {
        base.gameObject.SetActive(true);
        this.InitComponent();
        // Reset to NULL so that ShowByType does not skip showing a tab still recorded from the
        // last session.
        this.curType = TradeUIType.NULL;
        if (wanShowUI != TradeUIType.NULL)
        {
            this.ShowByType(wanShowUI);
            wanShowUI = TradeUIType.NULL;
        }
        else
        {
            this.ShowByType(TradeUIType.TBuild);
        }
        UnitySingleton<TradeManager>.Instance.TryToSendTradeSkillQuest();
        TradeManager.CheckAllTip();
        this._SetBuildTip();
        this._SetCensorTip();
        this._SetWarTip();
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }

    private void _SetBuildTip()
    {
        // The building dot also lights when the day reward state on the player is 0.
        this.objBuildTip.SetActive(TradeManager.CheckTradeBuildUp || TradeManager.HaveBossTip || TradeManager.SkillRedTip || (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("familydayrewardstate") == 0));
    }

    private void _SetCensorTip()
    {
        this.objCencerTip.SetActive(TradeManager.CheckTradeCencer);
    }

    private void _SetWarTip()
    {
        this.objWarTip.SetActive(TradeManager.TradeWarTip);
    }

    private void InitComponent()
    {
        if (!this.bInit)
        {
            this.tranCheck = base.transform.FindChild("Buttons/CheckBtn");
            this.uiTradeMember = base.transform.FindChild("objTradeInfo").GetComponent<UITradeMembers>();
            this.uiTradeCensor = base.transform.FindChild("objTradeCensor").GetComponent<UITradeCensor>();
            this.uiTradeLog = base.transform.FindChild("UITradeLog").GetComponent<UITradeLog>();
            this.uiTradeBuilding = base.transform.FindChild("UITradeBuild").GetComponent<UITradeActive>();
            this.uiTradeSocial = base.transform.FindChild("UIOtherTradeList").GetComponent<UITradeSocialInfo>();
            this.uiTradeWar = base.transform.FindChild("UITradeWarInfo").GetComponent<UIMyTradeWar>();
            this.objBuildTip = base.transform.FindChild("Buttons/Btn_TradeBuilding/sprRedTip").gameObject;
            this.objCencerTip = base.transform.FindChild("Buttons/Btn_TradeCensor/sprRedTip").gameObject;
            this.objWarTip = base.transform.FindChild("Buttons/Btn_TradeWar/sprRedTip").gameObject;
        }
    }

    public void Hide()
    {
        this.CloseByType();
        this.curType = TradeUIType.NULL;
        base.gameObject.SetActive(false);
    }

    private void CloseByType()
    {
        switch (this.curType)
        {
            case TradeUIType.TBuild:
                this.uiTradeBuilding.Hide();
                break;

            case TradeUIType.TMenber:
                this.uiTradeMember.Hide();
                break;

            case TradeUIType.TCensor:
                this.uiTradeCensor.Hide();
                break;

            case TradeUIType.TLog:
                this.uiTradeLog.Hide();
                break;

            case TradeUIType.TTList:
                this.uiTradeSocial.Hide();
                break;

            case TradeUIType.TWar:
                this.uiTradeWar.Hide();
                break;
        }
    }

    /// <summary>
    /// The highlight moves 85 units down per tab, so enum value 1 sits at 0 and value 3 at -170.
    /// This assumes the enum order matches the button order.
    /// </summary>
    private void SetCheckPos()
    {
        this.tranCheck.localPosition = new Vector3(0f, (float)(-85 * (((int)this.curType) - 1)), 0f);
    }

    /// <summary>
    /// Choosing the tab that is already shown does nothing; otherwise the old tab is hidden before
    /// curType changes.
    /// </summary>
    private void ShowByType(TradeUIType sType)
    {
        if (this.curType != sType)
        {
            this.CloseByType();
            this.curType = sType;
            this.SetCheckPos();
            switch (this.curType)
            {
                case TradeUIType.TBuild:
                    this.uiTradeBuilding.Show();
                    break;

                case TradeUIType.TMenber:
                    this.uiTradeMember.Show();
                    break;

                case TradeUIType.TCensor:
                    this.uiTradeCensor.Show();
                    break;

                case TradeUIType.TLog:
                    this.uiTradeLog.Show();
                    break;

                case TradeUIType.TTList:
                    this.uiTradeSocial.Show();
                    break;

                case TradeUIType.TWar:
                    this.uiTradeWar.Show();
                    break;
            }
        }
    }

    public void _OnClick(string btnName)
    {
        string str = btnName;
        if (str != null)
        {
            // The map from button name to case number is built lazily the first time and shared by
            // all instances. Unknown names are ignored.
            int num;
            if (clickMap == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                dictionary.Add("Btn_TradeBuilding", 0);
                dictionary.Add("Btn_TradeInfo", 1);
                dictionary.Add("Btn_TradeCensor", 2);
                dictionary.Add("Btn_TradeLog", 3);
                dictionary.Add("Btn_TradeList", 4);
                dictionary.Add("Btn_TradeWar", 5);
                dictionary.Add("ObjTHelp", 6);
                dictionary.Add("Btn_AHelp", 7);
                clickMap = dictionary;
            }
            if (clickMap.TryGetValue(str, out num))
            {
                switch (num)
                {
                    case 0:
                        this.ShowByType(TradeUIType.TBuild);
                        return;

                    case 1:
                        this.ShowByType(TradeUIType.TMenber);
                        return;

                    case 2:
                        // The approval tab needs a guild job value of 2 or higher; lower values
                        // only show a tip.
                        if (UnitySingleton<TradeManager>.Instance.GetMianTradeJob() < 2)
                        {
                            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(170447));
                        }
                        else
                        {
                            this.ShowByType(TradeUIType.TCensor);
                        }
                        return;

                    case 3:
                        this.ShowByType(TradeUIType.TLog);
                        return;

                    case 4:
                        this.ShowByType(TradeUIType.TTList);
                        return;

                    case 5:
                        this.ShowByType(TradeUIType.TWar);
                        return;

                    case 6:
                        UnitySingleton<UIManager>.Instance.ShowHelp(94553, 100242, NGUIText.Alignment.Left);
                        return;

                    case 7:
                        UnitySingleton<UIManager>.Instance.ShowHelp(100434, 100242, NGUIText.Alignment.Left);
                        return;
                }
            }
        }
    }

    private void CState()
    {
        if (this.curType == TradeUIType.TMenber)
        {
            this.uiTradeMember.showMyTradeInfo();
        }
        if (this.curType == TradeUIType.TCensor)
        {
            this.uiTradeCensor.RefreshDataShow();
        }
    }

    private void FixedUpdate()
    {
        // A full state refresh: the Check* calls update the TradeManager tip flags, and those
        // flags must be current before the _Set*Tip calls read them.
        if (bRefreshTradeState)
        {
            this.CState();
            this.uiTradeBuilding.RefreshData();
            TradeManager.CheckTradeSkill();
            TradeManager.CheckTradeBossTip();
            TradeManager.CheckTradeBuildCanUp();
            TradeManager.CheckTradeHaveCenser();
            this.uiTradeBuilding.RefreshAllRed();
            this._SetBuildTip();
            this._SetWarTip();
            this._SetCensorTip();
            UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
            bRefreshTradeState = false;
        }
        if (bRefreshCensor)
        {
            if (this.curType == TradeUIType.TCensor)
            {
                this.uiTradeCensor.RefreshDataShow();
            }
            this._SetCensorTip();
            bRefreshCensor = false;
        }
        if (bRefreshMember)
        {
            if (this.curType == TradeUIType.TMenber)
            {
                this.uiTradeMember.RefreshDataShow();
            }
            bRefreshMember = false;
        }
        if (bRefreshTradeBoss)
        {
            this.uiTradeBuilding.RefreshAllRed();
            bRefreshTradeBoss = false;
            this._SetBuildTip();
        }
        if (bRefreshDayReward)
        {
            this._SetBuildTip();
            this.uiTradeBuilding.RefreshAllRed();
            bRefreshDayReward = false;
        }
        if (bRefreshTradeWar)
        {
            bRefreshTradeWar = false;
            this._SetWarTip();
        }
        if (bMemberAddOrDel)
        {
            if (this.curType == TradeUIType.TMenber)
            {
                this.uiTradeMember.RefreshDataShow();
                this.uiTradeMember.showMyTradeInfo();
            }
            bMemberAddOrDel = false;
        }
        if (bSetNotice)
        {
            if (this.curType == TradeUIType.TMenber)
            {
                this.uiTradeMember.SetNotice();
            }
            bSetNotice = false;
        }
        if (bRefreshSocialData)
        {
            bRefreshSocialData = false;
            if (this.curType == TradeUIType.TTList)
            {
                this.uiTradeSocial.ShowUIListData();
            }
        }
    }

    /// <summary>
    /// SpecialType is cast to TradeUIType without checking; SpecialType2 picks the building to
    /// focus.
    /// </summary>
    internal static void SetGoWayInfo(GoWayInfo gwInfo)
    {
        wanShowUI = (TradeUIType)gwInfo.SpecialType;
        UITradeActive.ClickBuildPos = gwInfo.SpecialType2;
    }
}
