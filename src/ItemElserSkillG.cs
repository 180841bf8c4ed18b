using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Material slot for a skill upgrade, either a fixed required good or a slot the player fills from
/// a list.
/// </summary>
public class ItemElserSkillG : MonoBehaviour
{
    private int curGoodIndex=0;
    private GameObject objUPStr;
    private UILabel labGoodNum;
    private UISprite sprIcon;
    private UISprite sprQuan;
    private bool bInit = false;

    public bool isEnough = false;
    public int upRadio = 0;
    private List<ElderUpGood> elderUpG = null;

    private ElderUpGood mustGood;

    private bool CanChooseGood = false;
    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;

        objUPStr = transform.FindChild("_LabTip").gameObject;
        labGoodNum = transform.FindChild("Lab_N").GetComponent<UILabel>();
        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        sprQuan = transform.FindChild("sprQuan").GetComponent<UISprite>();
    }


    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Fixed-good mode: clicking opens the goods tip instead of choosing.
    /// </summary>
    public void SetMustGoodData(ElderUpGood eug)
    {
        InitComponent();

        mustGood = eug;

        upRadio = 0;
        CanChooseGood = false;
        curGoodIndex = eug.GoodIndex;
        elderUpG = null;

        // 配置
        GoodsData goodD = UnitySingleton<GoodsManager>.Instance.GetGoods(curGoodIndex);
        sprIcon.enabled = goodD != null;
        sprQuan.enabled = goodD != null;
        if (goodD != null)
        {
            sprIcon.spriteName = goodD.IconName;
            Helper.SetGoodQualityName(sprQuan, goodD.Quality);
        }

        uint hadCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(curGoodIndex);
        labGoodNum.text = hadCount + "/" + eug.UpStuffCount;

        isEnough = hadCount >= eug.UpStuffCount;
        labGoodNum.color = isEnough ? Color.green : Color.red;

        objUPStr.SetActive(false);

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Choice mode: the slot starts empty and upRadio stays 0 until a good is picked.
    /// </summary>
    public void SetUpGoodListData(List<ElderUpGood> eug)
    {
        InitComponent();

        mustGood = null;
        elderUpG = eug;
        upRadio = 0;
        CanChooseGood = true;
        curGoodIndex = 0;
        sprIcon.enabled = false;
        isEnough = false;

        sprQuan.enabled = false;
        objUPStr.SetActive(true);
        labGoodNum.text = string.Empty;
        gameObject.SetActive(true);
    }

    void OutGood()
    {
        InitComponent();

        upRadio = 0;
        curGoodIndex = 0;
        sprIcon.enabled = false;
        sprQuan.enabled = false;
        isEnough = false;

        objUPStr.SetActive(true);
        curGoodIndex = 0;
        labGoodNum.text = string.Empty;
    }

    public void SetUpGoodInfo(int goodIndex)
    {
        InitComponent();
        objUPStr.SetActive(false);
        GoodsData goodD = UnitySingleton<GoodsManager>.Instance.GetGoods(goodIndex);
        sprIcon.enabled = goodD != null;
        sprQuan.enabled = goodD != null;
        curGoodIndex = goodIndex;
        if (goodD != null)
        {
            sprIcon.spriteName = goodD.IconName;
            Helper.SetGoodQualityName(sprQuan, goodD.Quality);
        }

        // Requires SetUpGoodListData first; elderUpG is null in fixed-good mode. A good not in the
        // list keeps its icon but leaves upRadio and the count text unchanged.
        for (int i = 0; i < elderUpG.Count; i++)
        {
            if (goodIndex == elderUpG[i].GoodIndex)
            {
                //获取概率增加
                upRadio = elderUpG[i].UpaDDStuffRatio;
                labGoodNum.text = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(goodIndex) + "/" + elderUpG[i].UpStuffCount;
                labGoodNum.color = Color.white;
            }

        }
    }

    /// <summary>
    /// UpGoodState 1 means the chosen good was removed, 2 means an empty slot asks for a choice.
    /// </summary>
    public void OnClick()
    {
        if (CanChooseGood && curGoodIndex != 0)
        {
            OutGood();
            UIElderSkillUP.UpGoodState = 1;
        }
        else if (CanChooseGood && curGoodIndex == 0)
        {
            UIElderSkillUP.UpGoodState = 2;
        }

        if (!CanChooseGood && curGoodIndex > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(UnitySingleton<GoodsManager>.Instance.GetGoods(curGoodIndex), GoodsPosType.OtherDefault);
        }
    }
}
