using System.Collections.Generic;
using UnityEngine;
using Games.Role;
using Games.Global;
using Games.GlobeDefine;
using ProtoMsg;

public class UITopLeft_New : UIWindow
{
    private bool bInit = false;

    private GameObject objLeader;
    private UILabel labPower;
    private UILabel labLv;
    private UILabel labHP;
    private UILabel labVipLevel;
    private UILabel labOcc;
    private UILabel labMP;
    private UISlider sliderHP;
    private UISlider sliderMP;
    private UISprite sprHead;
    private UIBuffShow uiBuffShow;
    private GameObject objRoleBar;
    private GameObject objStronger;
    private UISlider sliBuilding;
    private UILabel labBuildPro;
    private GameObject objCocktailParty;
    private GameObject RedTip;
    private GameObject sprRedBG;

    //预备礼包
    private GameObject btnPreGift;
    private UILabel labGiftTime;
    private float updatetime = 1;
    private float updatetime2 = 1;
    //下一个礼包开启
    private bool bUpdateStartTime = false;
    //进行中的礼包倒计时
    private bool bUpdateEndTime = false;
    //体验VIP
    private bool bExperienceVIP;
    //结束时间
    private int startTime;
    private int endTime;
    private int experVIPTime;
    private GameObject experienceVIP;
    private UILabel LabCutDown;
    //buff数目
    private UILabel labBuffCount;//buff数目显示

    /// <summary>
    /// These static lists are shared by every instance and live across window reloads. giftBuyList
    /// holds the IDs of gifts that are excluded.
    /// </summary>
    public static List<int> giftBuyList = new List<int>();
    public static List<MSGS2C_PRE_PRIVILEGEGOODS> giftMsgList = new List<MSGS2C_PRE_PRIVILEGEGOODS>();
    public static MSGS2C_PRE_PRIVILEGEGOODS nowGiftMsg = null;

    public static bool up_buffcount = false;//标记是否更新 buffcount

    private void Init()
    {
        // Init is guarded so that the many public entry points can each call it and the lookups
        // happen only once.
        if (bInit) return;
        bInit = true;

        objRoleBar = transform.FindChild("RoleBar").gameObject;

        sliderHP = objRoleBar.transform.FindChild("SliderHp").GetComponent<UISlider>();
        sliderMP = objRoleBar.transform.FindChild("SliderMp").GetComponent<UISlider>();
        labHP = sliderHP.transform.FindChild("LabProNum").GetComponent<UILabel>();
        labMP = sliderMP.transform.FindChild("LabProNum").GetComponent<UILabel>();
        transform.FindChild("Btns/Btn_VIP").gameObject.SetActive(DataManager.AppConfig.FunctionCanUse((int)EFunctionModuleID.MONTH_CARD));
        labVipLevel = transform.FindChild("Btns/Btn_VIP/LvL").GetComponent<UILabel>();

        sliBuilding = transform.FindChild("BuildingHp").GetComponent<UISlider>();
        labBuildPro = sliBuilding.transform.FindChild("LabProNum").GetComponent<UILabel>();

        labPower = transform.FindChild("Fuction/LabelPower").GetComponent<UILabel>();
        labLv = transform.FindChild("Fuction/LabelLV").GetComponent<UILabel>();
        labOcc = transform.FindChild("Fuction/LabelOcc").GetComponent<UILabel>();
        objLeader = transform.FindChild("Fuction/objLeader").gameObject;
        RedTip = transform.FindChild("Frame/Icon_red").gameObject;
        sprHead = transform.FindChild("Btns/Btn_Role/SprHeadIcon").GetComponent<UISprite>();

        uiBuffShow = transform.FindChild("UIBuffs").GetComponent<UIBuffShow>();
        objStronger = transform.FindChild("Btns/Btn_Stronger").gameObject;

        objCocktailParty = transform.FindChild("TradeCocktailParty").gameObject;


        btnPreGift = transform.FindChild("Btn_PreGift").gameObject;
        labGiftTime = btnPreGift.transform.FindChild("Lab_CountDown").GetComponent<UILabel>();

        labBuffCount = transform.FindChild("Btns/Btn_Buff/lab").GetComponent<UILabel>();
        experienceVIP = transform.FindChild("ExperienceVIP").gameObject;

        LabCutDown = experienceVIP.transform.FindChild("LabCutDown").GetComponent<UILabel>();
    }

    public void CheckIsLeader()
    {
        if (objLeader != null)
        {
            objLeader.SetActive(UnitySingleton<TeamManager>.Instance.MainIsLeader());
        }
    }

    public void ShowCocktailParty(bool bShow)
    {
        if (objCocktailParty != null)
        {
            objCocktailParty.SetActive(bShow);
        }
    }

    public void SetVipLevel()
    {
        // A player with a VIP level whose m_VipTime has already passed is shown string 530710
        // instead of the number. At level 0 the plain number is shown.
        if (MyVip.vipLV > 0)
        {
            if (UnitySingleton<PlayerManager>.Instance.MainPlayer.m_VipTime <= Global.ServerTimeForSecond)
            {
                labVipLevel.text = UnitySingleton<DataManager>.Instance.GetString(530710);
            }
            else
            {
                labVipLevel.text = MyVip.vipLV.ToString();
            }
        }
        else
        {
            labVipLevel.text = MyVip.vipLV.ToString();
        }

    }

    /// <summary>
    /// InitData runs before base.Show and the building check runs after it. This lets
    /// UpdateNeedShowBuild override the portrait that InitData set.
    /// </summary>
    public override void Show()
    {
        InitData();
        base.Show();
        UpdateNeedShowBuild();
    }

    public override void InitUI()
    {
        Init();
        Show();
        base.InitUI();
    }

    public void InitData()
    {
        Init();

        // If the main player is not created yet, nothing is filled in. InitData and
        // UpdateNeedShowBuild return early in that case, but the other Update methods do not
        // check.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
        {
            return;
        }

        sprHead.spriteName = Helper.GetHeadIcon(UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation, (int)UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage);
        labLv.text = UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel.ToString();
        labOcc.text = Occupation.GetOccName(UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation, UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage);
        objStronger.SetActive(UnitySingleton<DataManager>.Instance.FunctionCanUse((int)EFunctionModuleID.KINGCUP));

        UpdatePower();
        UpdatePKState();
        SetVipLevel();
        UpdateHpBar();
        UpdateMpBar();
        UpdateEP();
        CheckIsLeader();

        ShowPreGift();
        UpdateRedTip();
        UpDateVipExperience();
    }

    public void ShowServerTypeUI()
    {
        if (objCocktailParty != null)
        {
            objCocktailParty.SetActive(false);
        }
        if(SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NEWARENA)
        {
            Hide();
        }
        else if(SceneManager.NowInCrossBattlefield)
        {
            // In the cross-server battlefield, only the PK button is hidden. A later UpdatePKState
            // call sets it again from the PK_MENU function flag.
            transform.FindChild("Btns/Btn_PK").gameObject.SetActive(false);
        }
    }

    public void UpdateLv(int lvl)
    {
        labLv.text = lvl.ToString();
    }

    public void UpdateOccName()
    {
        labOcc.text = Occupation.GetOccName(UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation, UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage);
    }

    public void UpdateOccIcon()
    {
        sprHead.spriteName = Helper.GetHeadIcon(UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation, (int)UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage);
    }

    public void UpdateHpBar()
    {
        float value = UnitySingleton<PlayerManager>.Instance.MainPlayer.curHpBarValue();
        // The bar value is capped at 1 before it goes to the slider. Values below 0 pass through
        // unchanged.
        if (value >= 1)
        {
            value = 1;
        }

        sliderHP.value = value;
        labHP.text = Helper.GetNumShowString(UnitySingleton<PlayerManager>.Instance.MainPlayer.Hp) + "/" + Helper.GetNumShowString(UnitySingleton<PlayerManager>.Instance.MainPlayer.MaxHP);
    }

    public void UpdateMpBar()
    {
        float value = UnitySingleton<PlayerManager>.Instance.MainPlayer.curMpBarValue();
        if (value >= 1)
        {
            value = 1;
        }

        sliderMP.value = value;
        labMP.text = Helper.GetNumShowString(UnitySingleton<PlayerManager>.Instance.MainPlayer.wMp) + "/" + Helper.GetNumShowString(UnitySingleton<PlayerManager>.Instance.MainPlayer.MaxMP);
    }

    public void UpdateNeedShowBuild()
    {
        Init();

        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
        {
            return;
        }

        // While riding a building, the power label and the HP/MP bar are hidden and the building
        // bar and building portrait are shown. Otherwise the reverse applies.
        bool bDriveBuilding = UnitySingleton<PlayerManager>.Instance.MainPlayer.RState == RoleState.STATE_RIDEBUILDING;

        labPower.gameObject.SetActive(!bDriveBuilding);
        objRoleBar.SetActive(!bDriveBuilding);

        sliBuilding.gameObject.SetActive(bDriveBuilding);

        UpdateBuildingHp();
        if (bDriveBuilding && UnitySingleton<BuildingManager>.Instance.MainBuilding != null)
        {
            sprHead.spriteName = UnitySingleton<BuildingManager>.Instance.MainBuilding.GetBuildingHead();
        }
        else
        {
            sprHead.spriteName = Helper.GetHeadIcon(UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation, (int)UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage);
        }

    }

    public void UpdateBuildingHp()
    {
        Init();

        if (UnitySingleton<BuildingManager>.Instance.MainBuilding != null)
        {
            float value = UnitySingleton<BuildingManager>.Instance.MainBuilding.curHpBarValue();
            if (value >= 1)
            {
                value = 1;
            }

            sliBuilding.value = value;
            // The percentage is truncated, not rounded. For example, 0.999 is shown as "99%".
            labBuildPro.text = ((int)(value * 100)).ToString() + "%";
        }
        else
        {
            // With no building, the label is blanked and the bar emptied, so no stale value stays
            // on screen.
            labBuildPro.text = string.Empty;
            sliBuilding.value = 0;
        }
    }

    public void UpdatePower()
    {
        int power = UnitySingleton<PlayerManager>.Instance.MainPlayer.PowerValue;
        labPower.text = power.ToString();
    }

    public void UpdatePKState()
    {
        transform.FindChild("Btns/Btn_PK").gameObject.SetActive(UnitySingleton<DataManager>.Instance.FunctionCanUse((int)EFunctionModuleID.PK_MENU));
        transform.FindChild("Btns/Btn_PK/bg").GetComponent<UISprite>().spriteName = MySingleton<Helper>.Instance._GetPKIcon(UnitySingleton<PlayerManager>.Instance.MainPlayer.eAttackModel);
    }

    public void ShowVIP()
    {
        UIRechargeSyetem.wantOpenUI = UIRecSyetem_Type.VIP;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIRechargeSystem);
    }

    public void UpdateEP()
    {
    }

    public void ChoisePKState()
    {
        if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)EFunctionModuleID.PK_MENU, true))
        {
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIPKState);
        }
    }

    public void ShowRoleBtn()
    {
        UnitySingleton<UIManager>.Instance.ShowPlayerUIByEMainUIType(EMainUIType.UIRoleProperty);
    }

    public void ShowBUFF()
    {
        uiBuffShow.Show();
    }

    public void ShowStronger()
    {
        UnitySingleton<UIManager>.Instance.ShowStrongerUI(UIStrongerType.Stronger);
    }

    public void OpenPreGift()
    {
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIPreGift);
    }

    public void ShowPreGift()
    {
        CheckPreGift();
        // Any scene type other than 0 hides the gift button and stops the end countdown. The start
        // countdown flag is left as it was.
        if (nowGiftMsg == null || SceneManager.CurServerSceneType != 0)
        {
            btnPreGift.SetActive(false);
            bUpdateEndTime = false;
            return;
        }
        // nStartTime is compared in seconds; Global.ServerTime is divided by 1000, so it counts
        // milliseconds. A positive result is the number of seconds until the gift opens. Zero or
        // less means it has already opened.
        startTime = (int)(nowGiftMsg.nStartTime - Global.ServerTime / 1000);
        if (startTime > 0)
        {
            btnPreGift.SetActive(false);
            bUpdateEndTime = false;
            bUpdateStartTime = true;
            updatetime = 1;
        }
        else
        {
            btnPreGift.SetActive(true);
            bUpdateStartTime = false;
            bUpdateEndTime = true;
            updatetime = 1;
            // Seconds until the gift expires, taken once here. After this, FixedUpdate counts it
            // down locally and does not read the server time again.
            endTime = (int)(nowGiftMsg.nEndTime - Global.ServerTime / 1000);
            labGiftTime.text = MySingleton<Helper>.Instance.SetLastTimeShow(endTime);
        }
    }

    void CheckPreGift()
    {
        for (int i = 0; i < giftMsgList.Count; i++)
        {
            // A gift counts only while the server time in seconds lies in [nStartTime, nEndTime)
            // and its nID is not in giftBuyList. The first match in list order wins, so when gifts
            // overlap, the earlier entry is shown.
            if (giftMsgList[i].nStartTime <= Global.ServerTime / 1000 && giftMsgList[i].nEndTime > Global.ServerTime / 1000 &&
                !giftBuyList.Contains(giftMsgList[i].nID))
            {
                nowGiftMsg = giftMsgList[i];
                return;
            }
        }

        // Reached when no gift qualifies, including when giftMsgList is empty. ShowPreGift then
        // hides the button.
        nowGiftMsg = null;
    }

    public void UpDateVipExperience()
    {
        // The trial only applies while vipLV is 0 and m_VipTime is set. experVIPTime is the number
        // of seconds left before m_VipTime, measured in the server's time in seconds.
        if (MyVip.vipLV == 0 && UnitySingleton<PlayerManager>.Instance.MainPlayer.m_VipTime > 0)
        {
            experVIPTime = (int)(UnitySingleton<PlayerManager>.Instance.MainPlayer.m_VipTime - Global.ServerTimeForSecond);
            experienceVIP.SetActive(true);
            LabCutDown.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530716), MySingleton<Helper>.Instance.SetLastTimeShow(experVIPTime, 2));
            bExperienceVIP = true;
            // This overrides the label that SetVipLevel wrote earlier in InitData, so the call
            // order there matters.
            labVipLevel.text = UnitySingleton<DataManager>.Instance.GetString(530719);
        }
        else
        {
            experienceVIP.SetActive(false);
            bExperienceVIP = false;
        }

    }

    /// <summary>
    /// Each countdown keeps its own one-second accumulator and steps its value down by one each
    /// time that second elapses. The gift start and gift end countdowns share updatetime.
    /// ShowPreGift sets at most one of their flags at a time, so they do not drain it together.
    /// </summary>
    private void FixedUpdate()
    {
        if (bUpdateEndTime)
        {
            updatetime -= Time.deltaTime;
            // Firing below 0.01 rather than at 0 makes a tick land at roughly one second of
            // accumulated deltaTime. The leftover is dropped when the timer resets to 1.
            if (updatetime < 0.01f)
            {
                updatetime = 1;
                endTime--;
                labGiftTime.text = MySingleton<Helper>.Instance.SetLastTimeShow(endTime);
                // The gift is cleared before ShowPreGift is called again, and ShowPreGift rescans
                // the list. The next live gift, if any, is picked up straight away. Otherwise the
                // button is hidden.
                if (endTime <= 0)
                {
                    bUpdateEndTime = false;
                    nowGiftMsg = null;
                    ShowPreGift();
                }
            }
        }
        if (bExperienceVIP)
        {
            updatetime2 -= Time.deltaTime;
            if (updatetime2 < 0.01f)
            {
                updatetime2 = 1;
                experVIPTime--;
                LabCutDown.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530716), MySingleton<Helper>.Instance.SetLastTimeShow(experVIPTime, 2));


                // When the trial ends, SetVipLevel puts the VIP label back to its normal text,
                // replacing the trial text that UpDateVipExperience set.
                if (experVIPTime <= 0)
                {
                    bExperienceVIP = false;
                    SetVipLevel();
                    experienceVIP.SetActive(false);
                }
            }
        }

        if (bUpdateStartTime)
        {
            updatetime -= Time.deltaTime;
            if (updatetime < 0.01f)
            {
                updatetime = 1;
                startTime--;
                // Once the start wait runs out, ShowPreGift recomputes everything from server
                // time. This also corrects any drift built up by the local ticks.
                if (startTime <= 0)
                {
                    ShowPreGift();
                }
            }

        }

        UpdateBuffCount();

    }


    /// <summary>
    /// 打开血池界面
    /// </summary>
    public void ShowHPPool()
    {
        if (UnitySingleton<DataManager>.Instance.FunctionCanUse((int)EFunctionModuleID.BLOOD_POPE))
        {
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIHPPool);
        }
    }

    public void UpdateRedTip()
    {
        RedTip.SetActive(UIManager.RedTip_RoleMain);
    }

    void UpdateBuffCount()
    {
        // Other code raises this static flag. The label is rebuilt only once per raise, and a
        // count of 0 shows as empty rather than "X0".
        if (up_buffcount)
        {
            up_buffcount = false;
            if (UIBuffShow.BuffCount == 0)
            {
                this.labBuffCount.text = string.Empty;
            }
            else
            {
                this.labBuffCount.text = "X" + UIBuffShow.BuffCount.ToString();
            }
        }      
    }

}
