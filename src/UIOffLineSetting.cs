using UnityEngine;


/// <summary>
/// Offline-play page. It edits a copy of the settings the server sent and sends changes back when
/// the page is hidden.
/// </summary>
public class UIOffLineSetting : MonoBehaviour
{
    //Slider
    UILabel labOffTime;

    UISlider sliderHP;
    UILabel sliderHPValue;



    UISlider sliderMP;
    UILabel sliderMPValue;




    bool bInit = false;

    UIToggle togBuy;
    UIToggle togPick;
    UIToggle togPickWhite;
    UIToggle togPickBlue;
    UIToggle togPickDrug;
    UIToggle togPickMaterial;
    UIToggle togPickGold;
    UIToggle togPickOther;
    UIToggle togAutoSell;
    UIToggle togAutoRelive;
    UIToggle togAutoEat;




    void Init()
    {
        if (bInit)
            return;

        bInit = true;

        Transform tran = transform.FindChild("Panels");

        sliderHP = tran.FindChild("SliderHP").GetComponent<UISlider>();
        sliderHPValue = sliderHP.transform.FindChild("labValue").GetComponent<UILabel>();

        sliderMP = tran.FindChild("SliderMP").GetComponent<UISlider>();
        sliderMPValue = sliderMP.transform.FindChild("labValue").GetComponent<UILabel>();

        labOffTime = transform.FindChild("LabOffTime").GetComponent<UILabel>();

        togBuy = tran.FindChild("ObjTipBuyDrag/Toggle_B").GetComponent<UIToggle>();
        togAutoRelive = tran.FindChild("ObjTipAutoRelive/Toggle_B").GetComponent<UIToggle>();
        togAutoSell = tran.FindChild("ObjTipAutoSell/Toggle_B").GetComponent<UIToggle>();
        togAutoEat = tran.FindChild("ObjTipAutoEat/Toggle_E").GetComponent<UIToggle>();

        togPick = tran.FindChild("ObjTipAutoPick/Toggle_SQ").GetComponent<UIToggle>();
        togPickWhite = tran.FindChild("ObjTipAutoPick/Toggle_S_0").GetComponent<UIToggle>();
        togPickBlue = tran.FindChild("ObjTipAutoPick/Toggle_S_1").GetComponent<UIToggle>();
        togPickDrug = tran.FindChild("ObjTipAutoPick/Toggle_S_2").GetComponent<UIToggle>();
        togPickMaterial = tran.FindChild("ObjTipAutoPick/Toggle_S_3").GetComponent<UIToggle>();
        togPickGold = tran.FindChild("ObjTipAutoPick/Toggle_S_4").GetComponent<UIToggle>();
        togPickOther = tran.FindChild("ObjTipAutoPick/Toggle_S_5").GetComponent<UIToggle>();
    }

    /// <summary>
    /// Filled from the server's message. If nothing has arrived yet, InitAll uses a default
    /// instance.
    /// </summary>
    public static MSGS2C_SETOFFLINEAF settingMsg;//服务器发过来的设置原始信息
    /// <summary>
    /// Set when a new settingMsg arrives. It is handled in FixedUpdate only after Init has run.
    /// </summary>
    public static bool bRefreshSetting;

    public void Show()
    {
        Init();
        InitAll();

       labOffTime.text = MySingleton<Helper>.Instance.SetHourTimeShow(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("OFFLINEAF_TIME"));

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        // Closing the page is what saves it; there is no separate save button.
        TrySendSettingToServer();

        gameObject.SetActive(false);
    }

    private void InitAll()
    {
        if (settingMsg == null)
            settingMsg = new MSGS2C_SETOFFLINEAF();

        SetSlider(sliderHP, sliderHPValue, settingMsg._autohp_prop);
        SetSlider(sliderMP, sliderMPValue, settingMsg._automp_prop);

        togBuy.value = settingMsg._autobuy == 1;
        togAutoRelive.value = settingMsg._autorelive == 1;
        togAutoSell.value = settingMsg._autosell == 1;
        togAutoEat.value = settingMsg._autodevour == 1;

        // Index 0 is the master pick-up toggle; indices 1 to 6 are the item categories. The send
        // code uses the same order.
        togPick.value = settingMsg._autopickuplist[0] == 1;
        togPickWhite.value = settingMsg._autopickuplist[1] == 1;
        togPickBlue.value = settingMsg._autopickuplist[2] == 1;
        togPickDrug.value = settingMsg._autopickuplist[3] == 1;
        togPickMaterial.value = settingMsg._autopickuplist[4] == 1;
        togPickGold.value = settingMsg._autopickuplist[5] == 1;
        togPickOther.value = settingMsg._autopickuplist[6] == 1;
    }
    public void showNoTimeTip()
    {
        UnitySingleton<UIManager>.Instance.ShowNoGoodTip((uint)700101, 0);
    }

    public void ChangeHp()
    {
        int num = Mathf.RoundToInt(sliderHP.value * 100.0f);

        SetSlider(null, sliderHPValue, num);
    }

    public void ChangeMp()
    {
        int num = Mathf.RoundToInt(sliderMP.value * 100.0f);

        SetSlider(null, sliderMPValue, num);
    }

    /// <summary>
    /// Values of 0 or less are raised to 1, so the label never shows 0%. A null slider updates only
    /// the label; ChangeHp and ChangeMp use this while the slider is being dragged.
    /// </summary>
    void SetSlider(UISlider slider, UILabel lab, int value)
    {
        if (value <= 0)
            value = 1;

        if (lab != null)
            lab.text = value + "%";

        if (slider != null)
            slider.value = value / 100.0f;
    }

    void TrySendSettingToServer()
    {
        if (!bInit)
            return;

        bool bSend = false;

        // The slider value 0..1 is compared as a percent with the stored percent.
        bSend = !(Mathf.RoundToInt(sliderHP.value * 100.0f) == settingMsg._autohp_prop);
        bSend |= ! (Mathf.RoundToInt(sliderMP.value * 100.0f) == settingMsg._automp_prop);
        bSend |= ! ((settingMsg._autobuy == 1) == togBuy.value);
        bSend |= !((settingMsg._autorelive == 1) == togAutoRelive.value);
        bSend |= !((settingMsg._autosell == 1) == togAutoSell.value);
        bSend |= !(settingMsg._autodevour == 1 == togAutoEat.value);
        bSend |= !(settingMsg._autopickuplist[0] == 1 == togPick.value);
        bSend |= !(settingMsg._autopickuplist[1] == 1 == togPickWhite.value);
        bSend |= !(settingMsg._autopickuplist[2] == 1 == togPickBlue.value);
        bSend |= !(settingMsg._autopickuplist[3] == 1 == togPickDrug.value);
        bSend |= !(settingMsg._autopickuplist[4] == 1 == togPickMaterial.value);
        bSend |= !(settingMsg._autopickuplist[5] == 1 == togPickGold.value);
        bSend |= !(settingMsg._autopickuplist[6] == 1 == togPickOther.value);

        if (bSend)
        {
            MSGC2S_SETOFFLINEAF msg = new MSGC2S_SETOFFLINEAF();

            // The 0.005 offset rounds to the nearest percent instead of truncating; for example
            // 0.349 becomes 35.
            msg._autohp_prop = (int)((sliderHP.value + 0.005f) * 100f);
            msg._automp_prop = (int)((sliderMP.value + 0.005f) * 100f);

           msg._autobuy = (byte)(togBuy.value ? 1 : 0);
           msg._autorelive = (byte)(togAutoRelive.value ? 1 : 0);
           msg._autosell = (byte)(togAutoSell.value ? 1 : 0);
           msg._autodevour = (byte)(togAutoEat.value ? 1 : 0);

           msg._autopickuplist[0] = (byte)(togPick.value ? 1 : 0);
           msg._autopickuplist[1] = (byte)(togPickWhite.value ? 1 : 0);
           msg._autopickuplist[2] = (byte)(togPickBlue.value ? 1 : 0);
           msg._autopickuplist[3] = (byte)(togPickDrug.value ? 1 : 0);
           msg._autopickuplist[4] = (byte)(togPickMaterial.value ? 1 : 0);
            msg._autopickuplist[5] = (byte)(togPickGold.value ? 1 : 0);
           msg._autopickuplist[6] = (byte)(togPickOther.value ? 1 : 0);

            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
        }
    }

    void FixedUpdate()
    {
        if (!bInit)
            return;

        if (bRefreshSetting)
        {
            bRefreshSetting = false;
            InitAll();
        }
    }


}
