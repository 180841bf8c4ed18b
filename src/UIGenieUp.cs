using UnityEngine;
using System.Collections.Generic;
using MuGame;

/// <summary>
/// Panel for pet level: attributes, final skills, the model of the form in use, and a timed
/// level-up tip.
/// </summary>
public class UIGenieUp : MonoBehaviour 
{

    private UILabel labName;
    private UILabel labLevel;
    private UILabel labExp;
    private UIProgressBar barExp;
    private ParticleSystem upEffect;
    private ParticleSystem LevelUpEffect;

    private Item_UIModelShow modelShow;
    
    private GameObject objRed;

    private UIRideJP uiJP;

    //属性
    private ItemGeniePro[] proInfos = new ItemGeniePro[3];
    //技能
    private Item_GenieSkill[] skills = new Item_GenieSkill[8];

    private bool bInit = false;

    /// <summary>
    /// Set by CheckUp when pet level goods exist and the level still has an experience cost.
    /// </summary>
    public static bool HaveRedTip = false;
    public static bool refreshUI = false;

    /// <summary>
    /// Set from outside after a level-up. FixedUpdate redraws with the tip and the effect, then
    /// clears it.
    /// </summary>
    public static bool bGenieUp = false;
    public static bool showUpEffect = false;

    public static void CheckUp()
    {
        HaveRedTip = false;

        if (!UnitySingleton<DataManager>.Instance.FunctionCanUse((int)EFunctionType.FT_GENIE))
        {
            return;
        }

        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        uint genieLv = player.GenieLevel;

        uint genieNeedExp = UnitySingleton<DataManager>.Instance.GetGenieUpLevelExp(genieLv);
        // A zero cost for the current level leaves the hint off, whatever goods are held.
        if (genieNeedExp == 0) return;

        uint genieGoodExp = player.GetPlayerGenieLevelGoodExp();
        HaveRedTip = genieGoodExp != 0;
    }

    GameObject objUpTip;
    UILabel labTipCurLv;       //当前等级
    UILabel labTipNextLv;      //下一等级
    UILabel labTipCurAtk;
    UILabel labTipNextAtk;

    /// <summary>
    /// The tip counts down in one-second steps. Three steps keep it visible for about three
    /// seconds.
    /// </summary>
    int showTipTime = 3;
    float UseTime = 1f;
    bool bTipTimeGo = false;

    void InitComponent()
    {
        if (bInit) return;
        bInit = true;

        labName = gameObject.transform.FindChild("Label_Name").GetComponent<UILabel>();
        labLevel = gameObject.transform.FindChild("Label_LV").GetComponent<UILabel>();
        labExp = gameObject.transform.FindChild("LabUpExp").GetComponent<UILabel>();
        upEffect = transform.FindChild("UpEffect").GetComponent<ParticleSystem>();
        barExp = gameObject.transform.FindChild("sliExp").GetComponent<UIProgressBar>();

        for (int i = 0; i < 8; i++)
        {
            skills[i] = transform.FindChild("Skills/ItemGenieSkill" + (i + 1)).GetComponent<Item_GenieSkill>();
        }

        for (int i = 0; i < 3; i++)
        {
            proInfos[i] = transform.FindChild("Pro/Item_Genie_Pro" + (i + 1)).GetComponent<ItemGeniePro>();
        }

        modelShow = transform.FindChild("ModelPos/MPos").GetComponent<Item_UIModelShow>();
        LevelUpEffect = transform.FindChild("ModelPos/effectLevelUp").GetComponent<ParticleSystem>();

        uiJP = transform.FindChild("UIGenieJP").GetComponent<UIRideJP>();
        objRed = gameObject.transform.FindChild("Btn_Up/Red").gameObject;

        objUpTip = gameObject.transform.FindChild("UIPetUpInfo").gameObject;
        labTipCurLv = objUpTip.transform.FindChild("LabLv").GetComponent<UILabel>();
        labTipCurAtk = objUpTip.transform.FindChild("LabCurAtk").GetComponent<UILabel>();
        labTipNextLv = objUpTip.transform.FindChild("LabNextLv").GetComponent<UILabel>();
        labTipNextAtk = objUpTip.transform.FindChild("LabNextAtk").GetComponent<UILabel>();
    }

    public void Show()
    {
        InitComponent();

        ShowGenieInfo();

        CheckUp();
        objRed.SetActive(HaveRedTip);
        
        gameObject.SetActive(true);

        // When SpecialID2 is 1 the panel opens on the UIGenieJP view. It is cleared afterwards so
        // the jump happens only once.
        int jumpType = UIGenie.SpecialID2;
        if (jumpType == 1)
        {
            ShowRideJP();
        }

        UIGenie.SpecialID2 = 0;
    }

    public void Hide()
    {
        // objUpTip and uiJP exist only after InitComponent, and Hide can run before Show.
        if (bInit)
        {
            bTipTimeGo = false;
            objUpTip.SetActive(false);
            CloseRideJP();
        }

        gameObject.SetActive(false);

    }


    public void CloseRideJP()
    {
        uiJP.Hide();
        modelShow.gameObject.SetActive(true);
    }

    public void ShowRideJP()
    {
        uiJP.Show(2);
        modelShow.gameObject.SetActive(false);
    }

    void ShowGenieInfo(bool isLevelUp = false)
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;

        proInfos[0].SetData(UnitySingleton<DataManager>.Instance.GetString(501418), player.GetGenieProValue((int)GamePropertyId.GPI_MGenieATKMin) + "-" + player.GetGenieProValue((int)GamePropertyId.GPI_MGenieATKMax));
        proInfos[1].SetData(UnitySingleton<DataManager>.Instance.GetGameBaseProName(6), player.GetPlayerFightProperty((int)GamePropertyId.GPI_MTalm).ToString());
        proInfos[2].SetData(2201, player.GetPlayerFightPropertyF((int)GamePropertyId.GPI_MASRATE).ToString());

        uint genieLv = player.GenieLevel;

        // A level-up puts the new values into the "next" labels and starts the countdown.
        // Otherwise the "current" labels are refreshed directly.
        if (isLevelUp) 
        {
            ShowGenieUpTip((int)genieLv, player.GetGenieProValue((int)GamePropertyId.GPI_MGenieATKMin), player.GetGenieProValue((int)GamePropertyId.GPI_MGenieATKMax));
        }
        else
        {
            SetCurTipShow((int)genieLv, player.GetGenieProValue((int)GamePropertyId.GPI_MGenieATKMin), player.GetGenieProValue((int)GamePropertyId.GPI_MGenieATKMax));
        }

        labLevel.text = "Lv." + genieLv;

        uint genieUpLvExp = UnitySingleton<DataManager>.Instance.GetGenieUpLevelExp(genieLv);
        labExp.text = player.GenieUpExp + "/" + genieUpLvExp;
        // A zero cost for the level shows a full bar and avoids dividing by zero.
        if (genieUpLvExp == 0)
        {
            barExp.value = 1;
        }
        else
        {
            barExp.value = (float)player.GenieUpExp / genieUpLvExp;
        }

        List<GenieSkill> skillsList = UnitySingleton<DataManager>.Instance.GetGenieFinalSkill();
        // Only slots that have a skill are set, and slots past the list keep what they showed
        // before.
        for (int i = 0; i < 8; i++)
        {
            if (i < skillsList.Count)
            {
                skills[i].SetData(skillsList[i]);
            }
        }

        uint evoID = player.GenieUseEvoID;
        GenieEvo info = UnitySingleton<DataManager>.Instance.GetGenieEvoInfo(evoID); ;
        if (info != null)
        {
            modelShow.ShowModel(info.ModelID, info.ModelPosY, info.ModelScale, 0, 3);
            labName.text = UnitySingleton<DataManager>.Instance.GetString(info.NameIndex);
        }
    }

    void SetCurTipShow(int lv, int atk1, int atk2)
    {
        labTipCurLv.text = lv.ToString();
        labTipCurAtk.text = atk1 + "-" + atk2;
    }

    void ShowGenieUpTip(int lv, int atk1, int atk2)
    {
        labTipNextLv.text = lv.ToString();
        labTipNextAtk.text = atk1 + "-" + atk2;

        showTipTime = 3;
        UseTime = 1f;
        bTipTimeGo = true;
        objUpTip.SetActive(true);
    }

    void UpdateUpTipShow()
    {
        if (bTipTimeGo)
        {
            UseTime -= Time.deltaTime;

            // Checked once per FixedUpdate. When a second has elapsed, one step is used and the
            // timer restarts at 1.
            if (UseTime < 0.001f)
            {
                UseTime = 1;
                showTipTime--;
                if (showTipTime <= 0)
                {
                    bTipTimeGo = false;
                    // When the tip ends, the new values become the current ones, so the next
                    // level-up compares against them.
                    labTipCurLv.text = labTipNextLv.text;
                    labTipCurAtk.text = labTipNextAtk.text;
                    labTipNextLv.text = string.Empty;
                    labTipNextAtk.text = string.Empty;
                    objUpTip.SetActive(false);
                }
            }
            
        }
    }

    void FixedUpdate()
    {
        // Flags set before the first Show remain pending until the components exist.
        if (!bInit) return;

        if (refreshUI)
        {
            refreshUI = false;
            ShowGenieInfo();

            objRed.SetActive(HaveRedTip);
        }

        if (showUpEffect)
        {
            showUpEffect = false;
            upEffect.Play();
        }

        if (bGenieUp)
        {
            bGenieUp = false;
            ShowGenieInfo(true);

            LevelUpEffect.Play();

            objRed.SetActive(HaveRedTip);
        }

        // Ticks after the level-up branch, so a fresh tip starts its count in the same step.
        UpdateUpTipShow();
    }
}
