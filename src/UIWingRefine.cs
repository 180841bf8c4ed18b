/*
 * Fills the wing-refine panel from the player's equipped wing. The wing's goods entry gives a
 * refine table, and the table gives a cost tier that depends on the wing's current bonuses. The
 * panel shows the HP and raise-rate bonuses against that tier's range, a percentage score drawn as
 * stars, and the required material with the owned count. errorType records what the refine button
 * should do. SendRefineMsg reads it to send the evolution request or show the matching tip. Show
 * runs InitComponent before any widget is used. FixedUpdate redraws whenever other code raises the
 * static wingRefineResult flag.
 */
using UnityEngine;

public class UIWingRefine : MonoBehaviour 
{
    /// <summary>
    /// Any value above 0 asks for a redraw. FixedUpdate consumes it and resets it to 0, so several
    /// raises before one tick give a single redraw.
    /// </summary>
    public static int wingRefineResult = 0;

    private UILabel labName;
    private UILabel labPro;
    private UILabel labStar;
    private UILabel labCostName;
    private UILabel labCostNum;

    private UISprite sprStar;

    private Item_Good itemRefineCost;
    private Item_WingRefine itemWR;
    private Item_UIModelShow modelShow;

    private bool bInit = false;

    private Goods MyEquipWing = null;
    /// <summary>
    /// 0 means a refine may be sent, 1 means no wing, 2 means not enough material, and 3 means both
    /// stats are at their maximum.
    /// </summary>
    private int errorType = 0;

    /// <summary>
    /// Material ID passed to the missing-goods tip when errorType is 2.
    /// </summary>
    private int needCostID = 0;

    void InitComponent()
    {
        // Later Show calls skip the child lookups, which only need to run once.
        if (bInit)
        {
            return;
        }
        bInit = true;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        labPro = transform.FindChild("LabPro").GetComponent<UILabel>();
        labStar = transform.FindChild("LabStar").GetComponent<UILabel>();
        labCostName = transform.FindChild("LabCostName").GetComponent<UILabel>();
        labCostNum = transform.FindChild("LabCostNum").GetComponent<UILabel>();

        sprStar = transform.FindChild("spr_Star").GetComponent<UISprite>();

        itemWR = transform.FindChild("ItemMyWing").GetComponent<Item_WingRefine>();
        itemRefineCost = transform.FindChild("ItemUPCost").GetComponent<Item_Good>();

        modelShow = transform.FindChild("ModelPos/MPos").GetComponent<Item_UIModelShow>();
    }

    public void Show()
    {
        InitComponent();
        gameObject.SetActive(true);

        SetMyWingRefine();
    }

    private void ShowEmptyUI()
    {
        labName.text = string.Empty;
        // Zero width hides the star strip, which is otherwise 35 units per star.
        sprStar.SetDimensions(0, 0);
        labPro.text = string.Empty;
        labStar.text = string.Empty;
        itemRefineCost.ShowEmpty(null);
        labCostName.text = string.Empty;
        labCostNum.text = string.Empty;
        errorType = 1;
        itemWR.ShowWing(null);
    }

    private void SetMyWingRefine()
    {
        MyEquipWing = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipment(EQUIP_POS.EPOS_WINGS);
        if (MyEquipWing == null)
        {
            ShowEmptyUI();
        }
        else
        {
            _SetWingRefine();
        }
    }

    void _SetWingRefine()
    {
        // Reset on every redraw so an earlier 2 or 3 does not stick once the shortage or the cap
        // is gone.
        errorType = 0;

        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(MyEquipWing.OrgName);
        if (gd == null)
        {
            ShowEmptyUI();
            return;
        }

        WingRefineInfo wri = UnitySingleton<DataManager>.Instance.GetWingRefineInfo(gd.GoodIndex);
        if (wri == null)
        {
            return;
        }

        modelShow.ShowModel(wri.ModelID, wri.PosY, wri.ModelScale,-150f,8,0);

        labName.text = gd.GetName();
        itemWR.ShowWing(MyEquipWing);

        int myHP = MyEquipWing.GetAddValue(EGOODS_ADDON_PRO.EGAP_WING_HP);
        int myRate = MyEquipWing.GetAddValue(EGOODS_ADDON_PRO.EGAP_WING_RAISERATE);

        // Combines both bonuses into one value for picking the cost tier. For example, HP 500 and
        // rate 100 give 100/10000*7447*20 = 148.94, truncated to 148, for a total of 648.
        int myTmpProAdd = myHP + (int)((float)myRate/10000f * 7447f * 20f);

        WingRefineCast wrc = wri.GetWingCast(myTmpProAdd);

        if (wrc == null)
        {
            return;
        }

        string strPro = string.Empty;
        // Below the table maximum, the label shows the current value and the tier's min–max range.
        // At the maximum it shows only the current value, using another text.
        if (myHP < wri.MaxHP)
        {
            strPro += string.Format(UnitySingleton<DataManager>.Instance.GetString(501703), myHP, wrc.MinHp, wrc.MaxHp);
            strPro +="\n";
        }
        else
        {
            strPro += string.Format(UnitySingleton<DataManager>.Instance.GetString(501708), myHP);
            strPro += "\n";
        }

        if (myRate < wri.MaxRaiseRate)
        {
            // Rates are divided by 100 for display, so 150 shows as 1.5.
            strPro +=string.Format(UnitySingleton<DataManager>.Instance.GetString(501704), myRate/100.0f, wrc.MinRaiseRate/100.0f, wrc.MaxRaiseRate/100.0f);
        }
        else
        {
            strPro += string.Format(UnitySingleton<DataManager>.Instance.GetString(501709), myRate/100.0f);
        }

        labPro.text = strPro;

        // Uses one tenth of the rate weight from the tier lookup. With HP 500, rate 100 and maxima
        // 1000/200, the scores are 198.94 and 397.88, so myInt becomes 50 and two stars (70 wide)
        // are drawn.
        float myCurScore = myHP  / 10.0f + myRate / 10000f * 7447f * 2.0f;
        float myMaxScore = wri.MaxHP  / 10.0f + wri.MaxRaiseRate / 10000f * 7447f * 2.0f;

        int myInt = 0;
        // When both maxima are 0 the division is skipped and the score stays 0.
        if (Mathf.Abs(myMaxScore) > 0.00001f)
        {
            myInt = (int)(100 * myCurScore / myMaxScore);
        }

        int starNum = myInt / 20;
        sprStar.SetDimensions(35 * starNum, 33);

        labStar.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501705), myInt);

        // A StuffID of 0 or below means no material is needed, so the cost widgets are not touched
        // and errorType cannot become 2.
        if (wrc.StuffID > 0)
        {
            itemRefineCost.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(wrc.StuffID), 0, false);

            uint needNum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(wrc.StuffID);

            GoodsData needGoodData = UnitySingleton<GoodsManager>.Instance.GetGoods(wrc.StuffID);
            if(needGoodData != null)
            {
                labCostName.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(101418), needGoodData.GetName());

                // When owned is less than required, the refine is blocked with errorType 2 and the
                // owned count is wrapped in an NGUI red colour tag.
                if (needNum < wrc.StuffCount)
                {
                    errorType = 2;
                    needCostID = wrc.StuffID;

                    labCostNum.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(101419), "[ff0000]" + needNum + "[-]/" +wrc.StuffCount);
                }
                else
                {
                    labCostNum.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(101419), needNum + "[-]/" + wrc.StuffCount);
                }
            }
        }

        // Checked last, so a maxed wing reports 3 even when material is also short.
        if (myHP == wri.MaxHP && myRate == wri.MaxRaiseRate)
        {
            errorType = 3;
        }
    }

    /// <summary>
    /// Sends the equip request and then redraws at once from the passed goods, without waiting for
    /// a server reply.
    /// </summary>
    public void EquipAndShowRefine(Goods gs)
    {
        MyEquipWing = gs;
        if (MyEquipWing == null)
        {
            ShowEmptyUI();
        }
        else
        {
           MSGC2S_EQUIP msg = new MSGC2S_EQUIP();
           msg.nGoodID = gs.ID;
           msg.nBackPackPosIndex = gs.PackegPos;
           UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
           _SetWingRefine();
        }
    }

    public void SendRefineMsg()
    {
        switch (errorType)
        {
            // A refine can only be sent from state 0, so the button does nothing harmful when no
            // wing is equipped.
            case 0:
                {
                    MSGC2S_WING_EVOLUTION msg = new MSGC2S_WING_EVOLUTION();
                    msg.nWingID = MyEquipWing.ID;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
                }
                break;
            case 1:
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501707));
                break;
            case 2:
                UnitySingleton<UIManager>.Instance.ShowNoGoodTip(needCostID, 0);
                break;
            case 3:
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501729));
                break;
            default:
                break;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Polls the static flag so a redraw requested from outside this object happens on the main
    /// update loop.
    /// </summary>
    void FixedUpdate()
    {
        if (wingRefineResult > 0)
        {
            SetMyWingRefine();
            wingRefineResult = 0;
        }
    }
}
