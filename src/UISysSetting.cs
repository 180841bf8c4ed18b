using UnityEngine;

/// <summary>
/// Settings window with four pages selected by curshowType: 1 system, 2 offline play, 3
/// notification, 4 audio. 0 means no page is open yet.
/// </summary>
public class UISysSetting : UIWindow
{
    bool bInit = false;
    public static bool refreshUI;
    /// <summary>
    /// Page to open on the next Show; consumed and reset to 0 there. Values outside 1..4 move the
    /// check mark but open no page.
    /// </summary>
    public static int WantOpenType = 0;

    UISlider slider_PNum;
    UILabel lab_PNum;

    UIToggle tog_Area;
    UIToggle tog_Fashion;
    UIToggle tog_Helmet;

    /// <summary>
    /// Starts at 0 so the first ShowByType call never matches and always opens a page.
    /// </summary>
    int curshowType = 0;

    Transform tranCheck;

    GameObject objSys;
    UIAudioSetting uiAS;
    UINotificationSetting uiNS;
    
    UIOffLineSetting uiOlS;//离线

    GameObject objFeed;
    UIInput inputFeed;

    Transform tranEffectLv;
    Transform tranShadowLv;

    #region 屏蔽相关
    //屏蔽最终目标状态

    UISprite sprCheckHeadShow;
    UISprite sprCheckPlayerModel;
    UISprite sprCheckHurtShow;

    GameObject obRetainTeam;
    GameObject objRetainTrade;
    GameObject objRetainOtherTeam;
    GameObject objRetainOtherTrade;

    bool retainTeam = true;
    bool retainTrade = true;
    bool retainOtherTeam = true;
    bool retainOtherTrade = true;

    bool hideHeadShow = false;
    bool hideModelShow = false;
    bool hideHurtShow = false;


    /// <summary>
    /// Guards InitSheildComponent, which is called both from Init and from ShowSheild.
    /// </summary>
    bool bInitSheild = false;
    #endregion

     void ShowByType(int Type)
    {
        // Re-selecting the current page does nothing; FixedUpdate clears curshowType first to
        // force a redraw.
        if (curshowType == Type)
            return;

        // The old page must be closed before curshowType changes, because CloseCurUIByType reads
        // it to know which page to hide.
        CloseCurUIByType();

        curshowType = Type;
        // Tabs sit 80 units apart from y = 60 for page 1; for example page 3 puts the check at 60
        // - 160 = -100.
        tranCheck.localPosition = new Vector3(-270.1f,  60f - 80.0f * (curshowType - 1), 0);
        switch (curshowType)
        {
            case 1:
                ShowSystem();
                break;
            case 2:
                uiOlS.Show();
                break;
            case 3:
                uiNS.Show();
                break;
            case 4:
                uiAS.Show();
                break;

            default:
                break;
        }
    }

    void CloseCurUIByType()
    {
        switch (curshowType)
        {
            case 1:
                objSys.SetActive(false);
                break;
            case 2:
                uiOlS.Hide();
                break;
            case 3:
                uiNS.Hide();
                break;
            case 4:
                uiAS.Hide();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Looks up child objects by path once. Every path must exist in the prefab or the lookup fails
    /// here.
    /// </summary>
    void Init()
    {
        if (bInit)
            return;

        bInit = true;
        tranCheck = transform.FindChild("Toggles/check");
        objSys = transform.FindChild("UISystem").gameObject;
        uiOlS = transform.FindChild("UIOffLine").GetComponent<UIOffLineSetting>();
        uiNS = transform.FindChild("UIPersonalTailor").GetComponent<UINotificationSetting>();
        uiAS = transform.FindChild("UIAudio").GetComponent<UIAudioSetting>();
        slider_PNum = objSys.transform.FindChild("Slider").GetComponent<UISlider>();
        lab_PNum = objSys.transform.FindChild("Lab_Num").GetComponent<UILabel>();
        tog_Area = objSys.transform.FindChild("ShowMyPos").GetComponent<UIToggle>();
        tog_Fashion = objSys.transform.FindChild("Check_Fashion").GetComponent<UIToggle>();
        tranEffectLv = objSys.transform.FindChild("EffctSetting/sprGou").transform;
        tranShadowLv = objSys.transform.FindChild("ShadowSetting/sprGou").transform;

        objFeed = transform.FindChild("UIFeedBack").gameObject;
        inputFeed = objFeed.transform.FindChild("Input_Feed").GetComponent<UIInput>();

        // The shield checkmarks live under UISystem, so they can only be found after objSys is
        // set.
        InitSheildComponent();
    }

    public override void InitUI()
    {
        Init();
        base.InitUI();
    }

    public override void Show()
    {
        // Reset so ShowByType below always reopens a page, even the one that was open when the
        // window was last hidden.
        curshowType = 0;

        // The feedback button shows only when the contact-us function is open in the app config.
        transform.FindChild("UISystem/Btn_Feed").gameObject.SetActive(DataManager.AppConfig.FunctionCanUse((byte)FunctionOpenIndex.FOI_ContactUs));


        if (WantOpenType > 0)
        {
            ShowByType(WantOpenType);
            // Cleared after use so a later plain open falls back to the system page.
            WantOpenType = 0;
        }
        else
        {
            ShowByType(1);
        }
        base.Show();
    }

    void ShowSystem()
    {
        ShowSheild();


        objSys.SetActive(true);
        
        int currentPlayeNum = LocalSetting.SysSetting.MaxShowNum;

        lab_PNum.text = currentPlayeNum.ToString();
        // The slider runs 0..1 and maps to 0..100 players; for example 35 players gives 0.35.
        slider_PNum.value = currentPlayeNum / 100.0f;


        // The fashion toggle is checked when the SHOW_CLOTH key is 0, the reverse of the SHOW_POS
        // toggle below, which is checked on 1.
        tog_Fashion.value = UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[(int)SETKEY_TYPE.SHOW_CLOTH] == 0;
        
        tog_Area.value = UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[(int)SETKEY_TYPE.SHOW_POS] == 1;

        // Quality level n puts the tick at x = 139 + 80n; for example level 2 gives 299.
        // SetEffectSet and SetShadowSet use the same formula.
        tranShadowLv.localPosition = new Vector3((LocalSetting.SysSetting.ShadowQuality * 80 + 139), 0f, 0f);

        tranEffectLv.localPosition = new Vector3((LocalSetting.SysSetting.EffectQuality * 80 + 139), 0f, 0f); ;
    }
    

    public void ChangePlayerNum()
    {
        // Rounds up, so any nonzero slider position counts as at least 1 player.
        int num = Mathf.CeilToInt(slider_PNum.value * 100.0f);

        LocalSetting.SysSetting.MaxShowNum = num;

        lab_PNum.text = num.ToString();
    }

    /// <summary>
    /// Sends the opposite of the current server value instead of reading the toggle. The UI updates
    /// only when the server echoes the key back.
    /// </summary>
    public void ChangeMyFashionShow()
    {
        byte key = (byte)SETKEY_TYPE.SHOW_CLOTH;
        uint value = 1;
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[(int)key] == 1)
            value = 0;

        PlayerManager.SendSetKey(key, value);
    }
    


    public void ChangeMyPosShow()
    {
        byte key = (byte)SETKEY_TYPE.SHOW_POS;
        uint value = tog_Area.value ? (uint)1 : (uint)0;

        PlayerManager.SendSetKey(key,value);

    }

    public void ShowNoFunction()
    {
        UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(500141)); 
    }

    /// <summary>
    /// Checks run in order: too long (over 50 chars), empty, special characters, forbidden words.
    /// Each failure shows its own tip and sends nothing.
    /// </summary>
    public void SendFeed()
    {
        string content = inputFeed.value;

        // content is read through Length before the empty check, so this relies on the input value
        // not being null.
        if (content.Length > 50)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 100563);
            return;
        }
        if (string.IsNullOrEmpty(content))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 100564);
            return;
        }

        string forbidWords = string.Empty;
        if (MySingleton<Helper>.Instance.CheckStrSpecial(content))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 100565);
            return;
        }
        if (MySingleton<Helper>.Instance.CheckWords(content, out forbidWords))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 100566);
            return;
        }



        EventLogSuggest es = new EventLogSuggest();

        es.uid = UnitySingleton<PlayerManager>.Instance.MainPlayerID;

        es.strNotice = content;

        // Sent without CRC, unlike the other messages, which use Send.
        UnitySingleton<NetManager>.Instance.GetGameNet().SendNoCRC(MySerializer.Serialize(es));

        // Closes the whole window after sending.
        Hide();
    }

    void SetEffectSet(int effectLv)
    {
        LocalSetting.SysSetting.EffectQuality = effectLv;
        tranEffectLv.localPosition = new Vector3(139 + effectLv * 80, 0f, 0f);
    }

    public void ChangeEffect(string ItemName)
    { 
        // Button names carry the level as a suffix; for example "EffectSetting_2" gives 2. Any
        // other text makes int.Parse throw.
        int effectLv = int.Parse(ItemName.Replace("EffectSetting_",string.Empty));

        if (LocalSetting.SysSetting.EffectQuality != effectLv)
        {
            SetEffectSet(effectLv);
        }
    }

    void SetShadowSet(int shadowLv)
    {
        LocalSetting.SysSetting.ShadowQuality = shadowLv;
        tranShadowLv.localPosition = new Vector3(139 + shadowLv * 80, 0f, 0f);
        // Changing the shadow level refreshes lights, player shadows and monster shadows right
        // away.
        UnitySingleton<DataManager>.Instance.CheckShadowLight();
        UnitySingleton<PlayerManager>.Instance.CheckPlayerShadowShow();
        UnitySingleton<MonsterManager>.Instance.CheckMonsterShadow();
    }

    public void ChangeShadowSet(string ItemName)
    {
        int shadowLv = int.Parse(ItemName.Replace("ShadowSetting_", string.Empty));

        if (LocalSetting.SysSetting.ShadowQuality != shadowLv)
        {
            SetShadowSet(shadowLv);
        }
    }

    public void _OnClick(string name)
    {
        switch (name)
        {
            case "Btn_System":
                ShowByType(1);
                break;
            case "Btn_OffLine":
                ShowByType(2);
                break;
            case "Btn_Social":
                ShowByType(3);
                break;
            case "Btn_Audio":
                ShowByType(4);
                break;
            case "Btn_Exit":
                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, 100056, MessageDisposType.RETURN_LOGIN);
                break;
            case "Btn_Close":
                Hide();
                break;

            case "Btn_CloseFeed":
                objFeed.SetActive(false); 
                break;
            case "Btn_Notice":
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UINotic);
                break;
            case "Btn_Feed":
                // A nonzero SDK channel opens the GM web page instead of the in-game feedback
                // form.
                if (SDKManager.channelID != 0)
                {
                    SDKManager.openWeb_GM();
                }
                else
                {
                    objFeed.SetActive(true);
                    inputFeed.value = string.Empty;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Other code sets refreshUI to redraw the open page. curshowType is zeroed so ShowByType does
    /// not skip the redraw.
    /// </summary>
    void FixedUpdate()
    {
        if (refreshUI)
        {
            int curType = curshowType;

            curshowType = 0;
            
            ShowByType(curType);
          
            refreshUI = false;
        }
    }

    public override void Hide()
    {
        // Before Init has run the page references are null, so there is nothing to close.
        if (bInit)
        {
            CloseCurUIByType();
        }
        
        base.Hide();
    }



    void InitSheildComponent()
    {
        if (bInitSheild)
            return;

        bInitSheild = true;

        sprCheckHeadShow = objSys.transform.FindChild("Check_ShowHead/Checkmark").GetComponent<UISprite>();
        sprCheckPlayerModel = objSys.transform.FindChild("Check_PlayerModel/Checkmark").GetComponent<UISprite>();
        sprCheckHurtShow = objSys.transform.FindChild("Check_HurtShow/Checkmark").GetComponent<UISprite>();

        objRetainTrade = objSys.transform.FindChild("Check_SameTrade/Checkmark").gameObject;
        obRetainTeam = objSys.transform.FindChild("Check_SameTeam/Checkmark").gameObject;
        objRetainOtherTrade = objSys.transform.FindChild("Check_DiffTrade/Checkmark").gameObject;
        objRetainOtherTeam = objSys.transform.FindChild("Check_DiffTeam/Checkmark").gameObject;
    }

    void ShowSheild()
    {
        InitSheildComponent();

        hideHeadShow = LocalSetting.SysSetting.HideHeadShow;
        hideModelShow = LocalSetting.SysSetting.HideOtherModel;
        hideHurtShow = LocalSetting.SysSetting.HideHurtShow;

        retainTeam = LocalSetting.SysSetting.RetainTeamModel;
        retainTrade = LocalSetting.SysSetting.RetainTradeModel;
        retainOtherTeam = LocalSetting.SysSetting.RetainOtherTeamModel;
        retainOtherTrade = LocalSetting.SysSetting.RetainOtherTradeModel;

        // "kaiguan_00" marks a hidden item; the same mapping is used in _OnClickShield.
        sprCheckHeadShow.spriteName = hideHeadShow ? "kaiguan_00" : "kaiguan_01";
        sprCheckPlayerModel.spriteName = hideModelShow ? "kaiguan_00" : "kaiguan_01";
        sprCheckHurtShow.spriteName = hideHurtShow ? "kaiguan_00" : "kaiguan_01";

        obRetainTeam.SetActive(retainTeam);
        objRetainTrade.SetActive(retainTrade);
        objRetainOtherTeam.SetActive(retainOtherTeam);
        objRetainOtherTrade.SetActive(retainOtherTrade);
    }

    public void _OnClickShield(string btnName)
    {
        switch (btnName)
        {
            case "Check_ShowHead":
                hideHeadShow = !hideHeadShow;
                sprCheckHeadShow.spriteName = hideHeadShow ? "kaiguan_00" : "kaiguan_01";
                SaveShieldSet();
                break;
            case "Check_PlayerModel":
                hideModelShow = !hideModelShow;
                sprCheckPlayerModel.spriteName = hideModelShow ? "kaiguan_00" : "kaiguan_01";
                SaveShieldSet();
                break;
            case "Check_HurtShow":
                
                hideHurtShow = !hideHurtShow;
                sprCheckHurtShow.spriteName = hideHurtShow ? "kaiguan_00" : "kaiguan_01";
                SaveShieldSet();
                break;

            case "Check_SameTeam":
                retainTeam = !retainTeam;
                obRetainTeam.SetActive(retainTeam);
                SaveShieldSet();
                break;

            case "Check_SameTrade":
                retainTrade = !retainTrade;
                objRetainTrade.SetActive(retainTrade);
                SaveShieldSet();
                break;

            case "Check_DiffTeam":
                retainOtherTeam = !retainOtherTeam;
                objRetainOtherTeam.SetActive(retainOtherTeam);
                SaveShieldSet();
                break;
            case "Check_DiffTrade":
                retainOtherTrade = !retainOtherTrade;
                objRetainOtherTrade.SetActive(retainOtherTrade);
                SaveShieldSet();
                break;
            default:
                break;
        }
      
    }

    /// <summary>
    /// Writes only the settings that changed. A change to the head display resets head displays at
    /// once. Changes to models are batched into one reset of player and pet models.
    /// </summary>
    void SaveShieldSet()
    {
        bool bReset = false;
        if(hideHeadShow != LocalSetting.SysSetting.HideHeadShow)
        {
            LocalSetting.SysSetting.HideHeadShow = hideHeadShow;
            UnitySingleton<PlayerManager>.Instance.ResetHeadShow();
            UnitySingleton<PetManager>.Instance.ResetHeadShow();
        }
        if(hideModelShow != LocalSetting.SysSetting.HideOtherModel)
        {
            LocalSetting.SysSetting.HideOtherModel = hideModelShow;
            bReset = true;
        }
        if(hideHurtShow != LocalSetting.SysSetting.HideHurtShow)
        {
            LocalSetting.SysSetting.HideHurtShow = hideHurtShow;
        }
        if( retainTeam != LocalSetting.SysSetting.RetainTeamModel )
        {
            LocalSetting.SysSetting.RetainTeamModel = retainTeam;
            bReset = true;
        }
        if( retainTrade != LocalSetting.SysSetting.RetainTradeModel )
        {
            LocalSetting.SysSetting.RetainTradeModel = retainTrade;
            bReset = true;
        }
        if( retainOtherTeam != LocalSetting.SysSetting.RetainOtherTeamModel )
        {
            LocalSetting.SysSetting.RetainOtherTeamModel = retainOtherTeam;
            bReset = true;    
        }
        if( retainOtherTrade != LocalSetting.SysSetting.RetainOtherTradeModel )
        {
            LocalSetting.SysSetting.RetainOtherTradeModel = retainOtherTrade;
            bReset = true;
        }
        if (bReset)
        {
            // Passes true if any retain option is on.
            UnitySingleton<PlayerManager>.Instance.ResetPlayerShow(retainTeam || retainTrade || retainOtherTeam || retainOtherTrade);
            UnitySingleton<PetManager>.Instance.ReSetPetModel();
        }
        // Tells the minimap corner to redraw its shield state on its next check.
        UITopRight_Map._RefreshSheldState = true;
    }

    internal static void SetGoWayInfo(GoWayInfo gwInfo)
    {
        WantOpenType = gwInfo.SpecialType;
    }
}
