using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;

/// <summary>
/// One row in the medal list. Clicking it only records the medal id in UIMedal.NowMedalID; the
/// window does the redraw when it handles the click by name.
/// </summary>
public class Item_Medal : MonoBehaviour
{
    private UILabel labMeName;
    private UILabel labMeLv;
    private UISprite myGoods;
    private GameObject sprRedTip;
    private GameObject objCheck;

    private uint medalID;

    bool bInit = false;

    /// <summary>
    /// Looks up the child widgets once. CheckMe returns early until this has run, so a row that was
    /// never shown ignores selection changes.
    /// </summary>
    private void Init()
    {
        if (bInit) 
            return;
        bInit = true;
        labMeName = transform.FindChild("Lab_MeName").GetComponent<UILabel>();
        labMeLv = transform.FindChild("Lab_MeLv").GetComponent<UILabel>();
        myGoods = transform.FindChild("SprIcon").GetComponent<UISprite>();
        sprRedTip = transform.FindChild("sprRedTip").gameObject;
        objCheck = transform.FindChild("Check").gameObject;
    }

    public void OnClick()
    {
        // A hidden row has medalID 0, so clicking it leaves the current selection unchanged.
        if (medalID > 0)
            UIMedal.NowMedalID = medalID;
    }

    public void CheckMe(uint cID)
    {
        if (!bInit) 
            return;
        objCheck.SetActive(cID == medalID);
    }

    /// <summary>
    /// Fills the row from a medal's config and the player's activation level, then marks it as
    /// checked if cID matches. A null mInfo leaves the row's old contents in place.
    /// </summary>
    public void ShowThisInfo(MedalInfo mInfo,uint cID)
    {
        Init();
        if (mInfo == null)
        {
            Debug.LogError("mInfo为空");
            return;
        }
        medalID = (uint)mInfo.MedalID;
        int nowMedalLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetActivateMedalLv((uint)mInfo.MedalID);

        // The red dot is reset first, then turned on only if the medal is below max level and the
        // player owns at least one of its upgrade items. This is the same rule CheckHaveReward
        // applies to the whole list.
        sprRedTip.SetActive(false);

        if (nowMedalLv < mInfo.MaxLv())//处理红点显示
        {
            for (int i = 0; i < mInfo.madalStuffList.Count; i++)
            {
                if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(mInfo.madalStuffList[i].StuffID) > 0)
                {
                    sprRedTip.SetActive(true);
                    break;
                }
            }
        }
       
        labMeName.text = UnitySingleton<DataManager>.Instance.GetString(mInfo.NameID);
        // A level of 0 or below means the medal is not yet activated. It shows a fixed string in
        // gray; otherwise the level is formatted into string 530950 and shown in green.
        labMeLv.text = nowMedalLv <= 0 ? UnitySingleton<DataManager>.Instance.GetString(150212) : string.Format(UnitySingleton<DataManager>.Instance.GetString(530950), nowMedalLv);
        labMeLv.text = nowMedalLv <= 0 ? Helper.SetColor(labMeLv.text, MyColor.GetColor(EMyColor.GRAY)) : Helper.SetColor(labMeLv.text,MyColor.GetColor(EMyColor.Green));
        myGoods.spriteName = mInfo.MedalIconName;
        
        CheckMe(cID);
    }

    public void Hide()
    {
       // Clearing the id here makes OnClick a no-op on a hidden row.
       medalID = 0 ;
       gameObject.SetActive(false);
    }

}

/// <summary>
/// One slot for an upgrade item. GoodIndex holds the goods id, not a position in the list.
/// </summary>
public class Item_UpGood : MonoBehaviour
{
    private bool bInit = false;
    private Item_Good goods;
    private GameObject Check;
    private UILabel labNum;
    private GameObject UpBg;

    private int GoodIndex = 0;

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        goods = transform.FindChild("Item_Goods").GetComponent<Item_Good>();
        Check = transform.FindChild("Check").gameObject;
        labNum = transform.FindChild("LabNum").GetComponent<UILabel>();
        UpBg = transform.FindChild("UpBg").gameObject;
    }

    /// <summary>
    /// Only records the choice and raises flags. UIMedal.FixedUpdate picks these up on the next
    /// physics step to re-check all slots and refresh the chosen item's name label.
    /// </summary>
    public void ClickBG()
    {
        UpBg.SetActive(false);
        UIMedal.NowUpGoodsID = GoodIndex;
        UIMedal.bGoodName = true;
        UIMedal.bChick = true;
    }

    public void CheckMe(int cID)
    {
        if (bInit)
        {
            // Check and UpBg are shown in opposite states, so exactly one of them is visible on
            // each slot.
            Check.SetActive(cID == GoodIndex);
            UpBg.SetActive(cID != GoodIndex);
        }
    }

    public void ShowInfo(int GoodsID)
    {
        Init();
        gameObject.SetActive(true);
        GoodIndex = GoodsID;
        goods.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(GoodsID),0,false);
        CheckMe(GoodsID);
        labNum.text = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(GoodsID).ToString();
        // The count turns red at zero or below and green otherwise.
        labNum.text = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(GoodsID) <= 0 ? MyColor.GetColor(labNum.text, EMyColor.Red) : MyColor.GetColor(labNum.text, EMyColor.Green);
    }
}
/// <summary>
/// Medal upgrade window. Its static fields act as a mailbox. Item rows and outside code set flags
/// or ids, and FixedUpdate applies them, so UI changes happen on the next physics step rather than
/// right away.
/// </summary>
public class UIMedal : UIWindow
{
    bool bInit = false;
    private UILabel labCurr;
    private UILabel labChiose;
    private UILabel labTips;
    private UISprite nowIcon;
    private GameObject lockIcon;
    private UILabel AddTips;
    private UILabel labUpBefore_L;//升级前属性
    private UILabel labUpBefore_R;
    private UILabel labCurMedal;
    private UILabel labState;
    private GameObject drag;
    private GameObject up_before;
    private UILabel labReduced;
    private UISlider sliRroportion;
    private UIPanel panel_Info;

    private ParticleSystem jihuo;
    private ParticleSystem shengji;

    public static uint NowMedalID = 0;
    public static int NowUpGoodsID = 0;
    public static bool bChick = false;
    public static bool bGoodName = false;//是否显示名字
    public static bool HaveRedTip = false;

    //定时刷界面
    public static bool bRefreshUI = false;

    public static bool bJiHuoEffect = false;
    public static bool bShenJiEffect = false;

    List<MedalInfo> mInfoList = new List<MedalInfo>();
    MedalInfo thInfo = new MedalInfo();
    
    /// <summary>
    /// There are only 3 row and slot widgets. ShowMedal and ShowMedalInfo index these arrays by the
    /// config list counts, so more than 3 medals or 3 items, or more than 4 skills, would run past
    /// the end of the array.
    /// </summary>
    Item_Medal[] item_Targets = new Item_Medal[3];//3个勋章信息
    Item_UpGood[] UpGoodsList = new Item_UpGood[3];//3个升级用物品

    private GameObject[] SkillList = new GameObject[4];
    private GameObject ObjSkill;
    /// <summary>
    /// Resets all static state, including bFlyEffect, so a new session starts with no medal
    /// selected and no pending effects.
    /// </summary>
    public static void ClearData()
    {
        NowMedalID = 0;
        NowUpGoodsID = 0;
        bGoodName = false;
        HaveRedTip = false;
        bRefreshUI = false;
        bJiHuoEffect = false;
        bShenJiEffect = false;
        bChick = false;
        bFlyEffect = false;
    }

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;

        up_before = transform.FindChild("up_before").gameObject;
        panel_Info = transform.FindChild("Panel_Info").GetComponent<UIPanel>();
        labCurr = transform.FindChild("Lab_Curr").GetComponent<UILabel>();
        labTips = transform.FindChild("Lab_Tips").GetComponent<UILabel>();
        AddTips = up_before.transform.FindChild("Lab_Tips").GetComponent<UILabel>();
        nowIcon = transform.FindChild("NowMedalIcon").GetComponent<UISprite>();
        lockIcon = transform.FindChild("NowMedalIcon/Lock").gameObject;

        labUpBefore_L = up_before.transform.FindChild("Lab_nature_L").GetComponent<UILabel>();
        labUpBefore_R = up_before.transform.FindChild("Lab_nature_R").GetComponent<UILabel>();
        for (int i = 0; i < 2; i++)
            Add[i] = up_before.transform.FindChild("Add"+(i+1).ToString()).gameObject;
        labState = transform.FindChild("Btn_UseMedal/Lab_State").GetComponent<UILabel>();
        drag = transform.FindChild("Panel_Info/drag").gameObject;
        labReduced = transform.FindChild("Slider/Reduced_value").GetComponent<UILabel>();

        labChiose = transform.FindChild("Lab_Chiose").GetComponent<UILabel>();
        sliRroportion = transform.FindChild("Slider").GetComponent<UISlider>();
        jihuo = transform.FindChild("jihuo_effect").GetComponent<ParticleSystem>();
        shengji = transform.FindChild("shengji_effect").GetComponent<ParticleSystem>();

        for (int i = 0; i < 3; i++)
        {
            item_Targets[i] = drag.transform.FindChild("Item_Medal"+(i+1).ToString()).GetComponent<Item_Medal>();
            UpGoodsList[i] = transform.FindChild("UpList/UpGood"+(i+1).ToString()).GetComponent<Item_UpGood>();
        }

        ObjSkill = transform.FindChild("SkillList").gameObject;
        for (int i = 0; i < 4; i++)
        {
            SkillList[i] = ObjSkill.transform.FindChild("Skill_" + (i + 1).ToString()).gameObject;
        }

        OnClickEffect = transform.FindChild("Effect_medal_guangdian").gameObject;
        tp = OnClickEffect.transform.GetComponent<TweenPosition>();

        effectTo = transform.FindChild("Slider/EffectTo");
    }

    /// <summary>
    /// Sets HaveRedTip if any medal below max level has an upgrade item the player owns. It stops
    /// at the first hit. If function 34 is unavailable, the flag stays false.
    /// </summary>
    public static void CheckHaveReward()
    {
        HaveRedTip = false;
        if (!(UnitySingleton<DataManager>.Instance.FunctionCanUse(34))) 
            return;
        for (int i = 0; i < UnitySingleton<DataManager>.Instance.medalInfo.Count; i++)
        {
            MedalInfo mInfo = UnitySingleton<DataManager>.Instance.medalInfo[i];
            if (mInfo == null) 
                continue;
            if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
                continue;
            //超过最大等级则不判断
            if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetActivateMedalLv((uint) mInfo.MedalID) >=
                mInfo.MaxLv()) 
                continue;
            for (int j = 0; j < mInfo.madalStuffList.Count; j++)
            {
                if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(mInfo.madalStuffList[j].StuffID) >
                    0)
                {
                    HaveRedTip = true;
                    return;
                }
            }
        }
    }

    public override void Show()
    {
        Init();

        mInfoList = UnitySingleton<DataManager>.Instance.medalInfo;
        thInfo = null;
        CheckHaveReward();

        // CheckHaveReward has already run by this point, so the red dot state updates even when
        // there are no medals to list.
        if (mInfoList == null) 
            return;
        if (mInfoList.Count == 0) 
            return;
        // The previous selection is kept only if the medal id still exists in the config.
        // Otherwise the first medal is selected.
        if (NowMedalID == 0)
        {
            NowMedalID = (uint)mInfoList[0].MedalID;
            ShowMedal((uint)mInfoList[0].MedalID);
        }
        else
        {
            bool bHaveSameID = false;
            for (int i = 0; i < mInfoList.Count; i++)
            {
                if (NowMedalID == mInfoList[i].MedalID)
                {
                    bHaveSameID = true;
                    break;
                }
            }
            if (bHaveSameID)
            {
                ShowMedal(NowMedalID);
            }
            else
            {
                NowMedalID = (uint)mInfoList[0].MedalID;
                ShowMedal((uint)mInfoList[0].MedalID);
            }
        }
        MedalInfo mInfo = UnitySingleton<DataManager>.Instance.GetMedalInfo((int)NowMedalID);
        if (mInfo == null)
        {
            Debug.LogError("mInfo为空");
            return;
        }
        thInfo = mInfo;
        // This defaults to the first upgrade item and switches to the first one the player owns.
        // madalStuffList must not be empty, or the [0] index throws.
        NowUpGoodsID = mInfo.madalStuffList[0].StuffID;
        for (int i = 0; i < mInfo.madalStuffList.Count; i++)
        {
            if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(mInfo.madalStuffList[i].StuffID) > 0)
            {
                NowUpGoodsID = mInfo.madalStuffList[i].StuffID;
                break;
            }
        }
        CheckGood();
        base.Show();
    }
    private void ShowMedal(uint id)
    {
        for (int i = 0; i < item_Targets.Length; i++)
        {
            // Rows are matched to mInfoList by position; rows past the list count are hidden.
            if (i < mInfoList.Count)
                item_Targets[i].ShowThisInfo(mInfoList[i], NowMedalID);
            else
                item_Targets[i].Hide();
        }

        ShowMedalInfo(id);
        CheckMe();
    }
    /// <summary>
    /// These are the next-level bonus widgets, one per property. Only two exist, so a medal with
    /// more than two properties would overflow this array.
    /// </summary>
    private GameObject[] Add = new GameObject[2];
    private void ShowMedalInfo(uint id)
    {
        MedalInfo mInfo = UnitySingleton<DataManager>.Instance.GetMedalInfo((int)id);
        if (mInfo == null)
        {
            Debug.LogError("mInfo为空");
            return;
        }
        thInfo = mInfo;

        bGoodName = true;

        int nowLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetActivateMedalLv(id);
        // A level above the max stops before any widget is touched, so the panel keeps showing the
        // previous medal.
        if (nowLv > mInfo.MaxLv())
        {
            Debug.LogError("最大等级错误为：" + nowLv);
            return;
        }
        nowIcon.spriteName = mInfo.MedalIconName;
        nowIcon.color = nowLv <= 0 ? Color.gray : Color.white;
        lockIcon.SetActive(nowLv <= 0);
        labCurr.text = UnitySingleton<DataManager>.Instance.GetString(mInfo.NameID);

        labTips.text = nowLv <= 0 ? UnitySingleton<DataManager>.Instance.GetString(530953) : UnitySingleton<DataManager>.Instance.GetString(530954);
        AddTips.text=nowLv<=0?UnitySingleton<DataManager>.Instance.GetString(530951):UnitySingleton<DataManager>.Instance.GetString(530952);
        labState.text = nowLv <= 0 ? UnitySingleton<DataManager>.Instance.GetString(530955) : UnitySingleton<DataManager>.Instance.GetString(530956);

        // The next-level bonuses are hidden first and shown again only for properties that can
        // still grow.
        for (int i = 0; i < 2; i++)
            Add[i].gameObject.SetActive(false);

        if (nowLv != 0)
        {
            string nature_1 = string.Empty;
            string nature_2 = string.Empty;
            
            for (int i = 0; i < mInfo.medalProperty.Count; i++)
            {
                if (!string.IsNullOrEmpty(nature_1))
                {
                    nature_1 += "\n";
                }
                nature_1 += UnitySingleton<DataManager>.Instance.GetAddtionProName(mInfo.medalProperty[i].proIndex);
                if (!string.IsNullOrEmpty(nature_2))
                {
                    nature_2 += "\n";
                }
                nature_2 += "+" + UnitySingleton<DataManager>.Instance.GetAddtionProValue(mInfo.medalProperty[i].proIndex, mInfo.GetAddValueByLv(nowLv, mInfo.medalProperty[i].ValueIndex),1);

                // At max level there is no next value, so the Add widget stays hidden.
                if (!(nowLv < mInfo.MaxLv()))
                    continue;
                Add[i].transform.FindChild("LabAdd").GetComponent<UILabel>().text =
                    UnitySingleton<DataManager>.Instance.GetAddtionProValue(mInfo.medalProperty[i].proIndex,
                        mInfo.GetAddValueByLv(nowLv + 1, mInfo.medalProperty[i].ValueIndex), 1);
                Add[i].SetActive(true);


            }
            // With no next-level column to show, both labels move right. At max level the left
            // label moves from x -102.5 to -1.5.
            labUpBefore_L.transform.localPosition = nowLv >= mInfo.MaxLv()
                ? new Vector3(-1.5f, 55, 0)
                : new Vector3(-102.5f, 55, 0);
            labUpBefore_R.transform.localPosition = nowLv >= mInfo.MaxLv()
                ? new Vector3(71, 55, 0)
                : new Vector3(-30, 55, 0);
            labUpBefore_L.text = nature_1;
            labUpBefore_R.text = nature_2;
            labUpBefore_R.text = MyColor.GetColor(labUpBefore_R.text, EMyColor.White);
        }
        else
        {
            // For an inactive medal, the level-1 bonuses are shown in green as a preview of what
            // activation gives.
            string nature_1 = string.Empty;
            string nature_2 = string.Empty;
            for (int i = 0; i < mInfo.medalProperty.Count; i++)
            {
                if (!string.IsNullOrEmpty(nature_1))
                {
                    nature_1 += "\n";
                }
                nature_1 += UnitySingleton<DataManager>.Instance.GetAddtionProName(mInfo.medalProperty[i].proIndex);
                if (!string.IsNullOrEmpty(nature_2))
                {
                    nature_2 += "\n";
                }
                nature_2 += "+" + UnitySingleton<DataManager>.Instance.GetAddtionProValue(mInfo.medalProperty[i].proIndex, mInfo.GetAddValueByLv(1, mInfo.medalProperty[i].ValueIndex),1);
            }
            labUpBefore_L.transform.localPosition = new Vector3(-1.5f, 55, 0);
            labUpBefore_R.transform.localPosition = new Vector3(71, 55, 0);
            labUpBefore_L.text = nature_1;
            labUpBefore_R.text = nature_2;
            labUpBefore_R.text = MyColor.GetColor(labUpBefore_R.text, EMyColor.Green);
        }

        for (int i = 0; i < 3; i++)
            UpGoodsList[i].gameObject.SetActive(false);
        for (int i = 0; i < mInfo.madalStuffList.Count; i++)
        {

            UpGoodsList[i].ShowInfo(mInfo.madalStuffList[i].StuffID);

        }
        ObjSkill.SetActive(false);
        for (int i = 0; i < 4; i++)
            SkillList[i].SetActive(false);
        if (mInfo.HaveSkill == 1)
        {
            List<MedalSkillList> mSkillList = mInfo.myMadalSkillList;
            ObjSkill.SetActive(true);
            for (int i = 0; i < mSkillList.Count; i++)
            {
                SkillList[i].transform.FindChild("LabStart").GetComponent<UILabel>().text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530950), mSkillList[i].LvLimits);
                SkillList[i].transform.FindChild("sprLock").gameObject.SetActive(nowLv < mSkillList[i].LvLimits);

                SkillList[i].transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = UnitySingleton<DataManager>.Instance.GetSkillByID(mSkillList[i].SkillID).IconName;
                SkillList[i].SetActive(true);
            }
        }


        // At max level, both experience values are 0, and the slider is shown full.
        int nextExp = nowLv >= mInfo.MaxLv() ? 0 : mInfo.GetNeedExpMedalLv(nowLv);
        int nowExp = nowLv >= mInfo.MaxLv() ? 0 : UnitySingleton<PlayerManager>.Instance.MainPlayer.GetActivateMedalExp(id);
        labReduced.text = nowExp + "/" + nextExp;

        sliRroportion.value = nextExp > 0 ? (float)nowExp / (float)nextExp : 1f;

        if (nowLv >= mInfo.MaxLv())
        {
            // This overrides the tip set above once the medal is at max level.
            AddTips.text = UnitySingleton<DataManager>.Instance.GetString(530958);
        }

    }

    private void CheckMe()
    {
        for (int i = 0; i < 3; i++)
        {
            item_Targets[i].CheckMe(NowMedalID);
        }
    }

    private void CheckGood()
    {
        for (int i = 0; i < 3; i++)
        {
            UpGoodsList[i].CheckMe(NowUpGoodsID);
        }
    }
    public void _OnClick(string name)
    {
        // By this point Item_Medal.OnClick has already updated NowMedalID, so this redraws with
        // the new selection. It then picks a default upgrade item using the same rule as Show.
        if (name.StartsWith("Item_Medal"))
        {
            ShowMedal(NowMedalID);
            MedalInfo minfo = new MedalInfo();
            minfo = UnitySingleton<DataManager>.Instance.GetMedalInfo((int)NowMedalID);
            if (minfo==null||minfo.MedalID==0)
            {
                return;
            }
            NowUpGoodsID = minfo.madalStuffList[0].StuffID;
            for (int i = 0; i < minfo.madalStuffList.Count; i++)
            {
                if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(minfo.madalStuffList[i].StuffID) > 0)
                {
                    NowUpGoodsID = minfo.madalStuffList[i].StuffID;
                    break;
                }
            }
            CheckGood();
        }
        else if (name.StartsWith("Skill"))
        {
            // The skill button name must look like "Skill_N". N is passed to GetSkillIDByOrder,
            // and a name without a number after "_" throws.
            string[] ss = name.Split('_');
            int index = int.Parse(ss[1]);
            UISkillPreview.SkillD = UnitySingleton<DataManager>.Instance.GetMedalInfo((int)NowMedalID).GetSkillIDByOrder(index);
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UISkillPreview);
        }
        switch (name)
        {
            case "Btn_UseMedal":
                SendUpMsg();       //勋章升级
                break;
            case "Btn_Back":
                transform.FindChild("AllInfo").gameObject.SetActive(false);
                transform.FindChild("Btn_AllInfo").gameObject.SetActive(true);
                break;
            case "ObjHelp":
                UnitySingleton<UIManager>.Instance.ShowHelp(96953, 100242, NGUIText.Alignment.Left);
                break;
        }
    }
    
    private void SendUpMsg()
    {
        MedalInfo mInfo = UnitySingleton<DataManager>.Instance.GetMedalInfo((int)NowMedalID);
        if (mInfo == null)
        {
            Debug.LogError("msgInfo为空");
            return;
        }
        int nowLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetActivateMedalLv(NowMedalID);
        // Max level is checked on the client before any message is sent, so no request goes out
        // for a medal that is already capped.
        if (nowLv >= mInfo.MaxLv())
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(190836));
            return;
        }
        // The request is sent only if the player holds at least one of the chosen item. Otherwise
        // a tip for the missing item is shown.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(NowUpGoodsID) > 0)
        {
            MSGC2S_MEDAL_LEVELUP msg = new MSGC2S_MEDAL_LEVELUP();
            msg.nMedalID = NowMedalID;
            msg.nStuffID = NowUpGoodsID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(NowUpGoodsID, 0);

        }
    }

    public static bool bFlyEffect = false;

    GameObject OnClickEffect;
    TweenPosition tp;

    Transform EffectTo;
    Transform effectTo;

    private void HideFlyEffect()
    {

        OnClickEffect.SetActive(false);


    }
    /// <summary>
    /// Animates a particle from the chosen item slot to the slider. Target is the slot position
    /// counted from 1. If the chosen item is not in the current medal's list, no animation plays.
    /// </summary>
    private void FlyEffect()
    {
        if (NowUpGoodsID == 0)
            return;
        int Target=0;
        for (int i = 0; i < thInfo.madalStuffList.Count; i++)
        {
            if (thInfo.madalStuffList[i].StuffID == NowUpGoodsID)
                Target = i + 1;
        }
        if (Target == 0)
        {
            return;
        }

        switch (Target)
        {
            case 1:
                tp.from = UpGoodsList[0].transform.localPosition + new Vector3(-87f, -120.8F, 0);
                break;
            case 2:
                tp.from = UpGoodsList[1].transform.localPosition + new Vector3(-87f, -120.8F, 0);
                break;
            case 3:
                tp.from = UpGoodsList[2].transform.localPosition + new Vector3(-87f, -120.8F, 0);
                break;
            default:
                tp.from = Vector3.zero + new Vector3(-87, -120.8F, 0);
                break;
        }
        // The offsets convert slot and slider positions into the effect's parent space. They must
        // be changed together if the layout moves.
        tp.to = effectTo.transform.localPosition + new Vector3(-227.9f, -331.7F, 0);
        tp.SetOnFinished(HideFlyEffect); 
        tp.duration = 1f;
        tp.ResetToBeginning();
        tp.enabled = true;
        OnClickEffect.SetActive(true);
    }

   
    private void FixedUpdate()
    {
        // Each flag is cleared before its action runs, so a flag set again during the action is
        // handled on the next step instead of being lost.
        if (bRefreshUI)
        {
            bRefreshUI = false;
            ShowMedal(NowMedalID);
            CheckGood();
        }
        if (bChick)
        {
            bChick = false;
            CheckGood();
        }
        if (bJiHuoEffect)
        {
            bJiHuoEffect = false;
            jihuo.Play();
        }
        if (bShenJiEffect)
        {
            bShenJiEffect = false;
            shengji.Play();
        }
        if (bGoodName)
        {
            bGoodName = false;
            // NowUpGoodsID must name an existing good. GetGoods is used here without a null check.
            labChiose.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530957), UnitySingleton<GoodsManager>.Instance.GetGoods((int)NowUpGoodsID).GetName(true));
        }

        if (bFlyEffect)
        {
            FlyEffect();
            bFlyEffect = false;
        }

    }
}
