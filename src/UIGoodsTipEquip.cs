using System.Text;
using UnityEngine;

/// <summary>
/// Equipment tooltip. Besides showing stats, it records why the main player can or cannot equip the
/// item (EquipErrorType) and how many attribute points are missing per attribute, so the player can
/// be offered a point assignment.
/// </summary>
public class UIGoodsTipEquip : UIGoodsTipBase
{
    UILabel labScroe;
    UILabel labNeed;
    GameObject objIsEquip;
    UIPanel uiPanel;
    UITable uTable;
    SpringPanel sp;

    protected Item_GBP itemGBP;
    protected Item_GLP itemGLP;
    protected Item_GIP itemGIP;
    protected Item_GXLP itemGXLP;
    protected Item_GQLP itemSuitP;

    UILabel labOcc;
    UILabel labPos;
    UILabel labBottemDesc;
    bool bInit;

    //0 can 装备
    //1 转职不同 置灰
    //2 其它限制 置灰
    //3 加点可以装备
    int EquipErrorType;
    /// <summary>
    /// Sum of ProNeed. It is compared with the player's unspent points to choose between the reset
    /// prompt and the add-point prompt.
    /// </summary>
    int totalNeedProPoint;
    /// <summary>
    /// Missing points per attribute, indexed 0 strength, 1 intelligence, 2 physical, 3 agile. It is
    /// cleared on every GetLimitStr call; 0 means the requirement is met or absent.
    /// </summary>
    int[] ProNeed = new int[4];
    /// <summary>
    /// Required value per attribute, same indexing as ProNeed. It is not cleared between items, so
    /// read it only where the matching ProNeed entry is above 0.
    /// </summary>
    int[] equipNEed = new int[4];

    /// <summary>
    /// Runs once per instance; bInit stops repeated child lookups when the tooltip is reused.
    /// </summary>
    protected override void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        base.InitComponent();
        labName = tranTop.FindChild("Lab_Name").GetComponent<UILabel>();
        itemGood = tranTop.FindChild("ItemMyGoods").GetComponent<Item_Good>();
        itemGood.Init(GoodsPosType.OtherDefault);
        labNeed = tranTop.FindChild("Lab_BaseNeed").GetComponent<UILabel>();
        objIsEquip = tranTop.FindChild("IsEquip").gameObject;
        labScroe = tranTop.FindChild("Lab_Score").GetComponent<UILabel>();
        labLimit = tranTop.FindChild("Lab_LimitTime").GetComponent<UILabel>();

        uiPanel = tranMid.FindChild("Panel").GetComponent<UIPanel>();
        uTable = uiPanel.transform.FindChild("Tabel").GetComponent<UITable>();
        itemGBP = uTable.transform.FindChild("Item_GBaseP").GetComponent<Item_GBP>();
        itemGLP = uTable.transform.FindChild("Item_GLegendP").GetComponent<Item_GLP>();
        itemGIP = uTable.transform.FindChild("Item_GIP").GetComponent<Item_GIP>();
        itemGXLP = uTable.transform.FindChild("Item_GXiLianP").GetComponent<Item_GXLP>();
        itemSuitP = uTable.transform.FindChild("Item_GSP").GetComponent<Item_GQLP>();

        sp = uiPanel.GetComponent<SpringPanel>();
        sprProcess = tranMid.FindChild("ProgressB/Foreground").GetComponent<UISprite>();

        labOcc = tranBottom.FindChild("Lab_Occ").GetComponent<UILabel>();
        labPos = tranBottom.FindChild("Lab_Pos").GetComponent<UILabel>();
        labBottemDesc = tranBottom.FindChild("Lab_Desc").GetComponent<UILabel>();
    }

    /// <summary>
    /// Fills every section from gd, and from gs when a concrete owned item exists. EquipErrorType
    /// must be reset and the occupation check run before GetLimitStr, because later checks only
    /// fill in a code that is still 0.
    /// </summary>
    protected override void SetAllData()
    {
        base.SetAllData();

        isRealGood = gs != null;

        EquipErrorType = 0;

        //职业
        labOcc.text = Occupation.GetOccName(gd.OccLimit, (int)gd.OccStagelimit);
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage < (int)gd.OccStagelimit || 
            (gd.OccLimit != 0 &&gd.OccLimit!=(int)UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation))
        {
            EquipErrorType = 1;
            labOcc.color = Color.red;
        }
        else
        {
            labOcc.color = Color.white;
        }

        //需求
        labNeed.text = GetLimitStr(gd);

        //位置
        labPos.text = gd.GetGoodsPosName() + string.Format(UnitySingleton<DataManager>.Instance.GetString(101422), gd.StepLv);
        if (isRealGood)
        {
            labScroe.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501100), gs.BaseScore, gs.TotalScore);
            // The need label sits lower when a score line is shown; without a real item the score
            // is empty and the label moves up into its place.
            labNeed.transform.localPosition = new Vector3(-58, 82, 0);

            int upgradelv = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL);
            int qua = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_QUALITY);
            if (qua > 0)
            {
                // Quality replaces the whole name first, so the upgrade suffix below must be
                // appended afterwards or it would be lost.
                labName.text = gd.GetNameWithColor(qua);
            }
            if (upgradelv > 0)
            {
                labName.text = labName.text + " [96ff00]+" + upgradelv + "[-]";
            }
            objIsEquip.SetActive(UnitySingleton<PlayerManager>.Instance.MainPlayer.BInEquip(gs.ID));
            itemGBP.SetData(gs, gd.addInfo, gd.MaxUpgradeLevel > 0, gd.BaseDescID);
            itemGLP.ShowLegendPro(gs.LegendProList);
            itemGIP.SetData(gd.bCanInlay, gs, (int)gd.EquipPos, gd.StepLv);
            itemGXLP.SetData(gs, true);
            itemSuitP.SetData(gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_SUITID));
        }
        else
        {
            objIsEquip.SetActive(false);
            labNeed.transform.localPosition = new Vector3(-58, 134, 0);
            labScroe.text = string.Empty;

            itemGBP.SetData(null, gd.addInfo, gd.MaxUpgradeLevel > 0, gd.BaseDescID);
            itemGLP.ShowLegendPro((int)gd.Quality, (int)gd.EquipPos);
            itemGIP.SetData(gd.bCanInlay, null, (int)gd.EquipPos, gd.StepLv);
            itemGXLP.SetData(gd, true);
            itemSuitP.SetData(gd.GetAddValue(EGOODS_ADDON_PRO.EGAP_SUITID));
        }

        if (gd.EquipPos == EQUIP_POS.EPOS_WINGS)
        {
            itemGBP.ShowWingInfo(gs, gd);
        }

        labBottemDesc.enabled = gd.DescID > 0;
        if (gd.DescID > 0)
        {
            labBottemDesc.text = gd.DescString;
        }
        else
        {
            labBottemDesc.text = string.Empty;
        }

        // In the trade donor and exchange views the donor value replaces the description, even
        // when the item has no description of its own.
        if (uigtips.curEnterType == GoodsPosType.UITradeDonor ||
            uigtips.curEnterType == GoodsPosType.UITradeExchang)
        {
            if (gs != null && gs.CanDonor)
            {
                labBottemDesc.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(510609), gs.DonorValue);
                labBottemDesc.enabled = true;
            }
        }

        NGUITools.UpdateWidgetCollider(labBottemDesc.gameObject, true);
        // Toggling the object off and on re-runs OnDisable/OnEnable on it and its children, so
        // widgets refresh with the new content.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets the clip region so the visible middle area grows with the content above a 150 minimum.
    /// For NowSizeY 300: midsize 150, clip centre y 133-75=58, height 300. For 150: centre 133,
    /// height 150.
    /// </summary>
    void InitStartPos(int NowSizeY)
    {
        int midsize = NowSizeY - 150;
        uiPanel.baseClipRegion = new Vector4(0, 133-midsize/2, 388, 150+midsize);
        uiPanel.clipOffset = new Vector2(0, -4);
        uiPanel.transform.localPosition = new Vector3(0, -180, 0);
        // Disabling the spring stops any leftover scroll animation from moving the panel away from
        // the reset position.
        sp.enabled = false;
    }

    /// <summary>
    /// Builds the requirement text, one line per requirement, with unmet ones in red. It also
    /// updates EquipErrorType, ProNeed and totalNeedProPoint as side effects, so it must run before
    /// ShowEquipTip.
    /// </summary>
    protected string GetLimitStr(GoodsData gd)
    {
        string strReturn = string.Empty;
        //职业等级
        string sAdd = UnitySingleton<DataManager>.Instance.GetString(500071);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (gd.LevelLimit > 0)
        {
            if ((int)player.byLevel < gd.LevelLimit)
            {
                // An occupation mismatch (1) takes priority over a level shortfall.
                if (EquipErrorType != 1)
                {
                    EquipErrorType = 2;
                }
                strReturn = MyColor.SetColor(string.Format(UnitySingleton<DataManager>.Instance.GetString(501101), gd.LevelLimit),EMyColor.Red);
            }
            else
            {
                strReturn = string.Format(UnitySingleton<DataManager>.Instance.GetString(501101), gd.LevelLimit);
            }
        }

        for (int i = 0; i < 4; i++)
        {
            ProNeed[i] = 0;
        }
        // Code 3 ("add points to equip") is only set while no stronger error has been recorded, so
        // a level or occupation failure is never downgraded.
        totalNeedProPoint = 0;
        //需求力量
        if (gd.StrenLimit > 0)
        {
            equipNEed[0] = gd.StrenLimit;
            if (!string.IsNullOrEmpty(strReturn))
            {
                strReturn += "\n";
            }
            if (player.GetPlayerFightProperty(FightShapePropType.FSPT_STRENGTH) < (ulong)gd.StrenLimit)
            {
                EquipErrorType = EquipErrorType != 0 ? EquipErrorType : 3;
                // Missing points = limit minus current value. For example, a limit of 50 with 38
                // strength gives 12.
                ProNeed[0] = (int)gd.StrenLimit - (int)player.GetPlayerFightProperty(FightShapePropType.FSPT_STRENGTH);
                totalNeedProPoint += ProNeed[0];
                strReturn += MyColor.SetColor(string.Format(UnitySingleton<DataManager>.Instance.GetString(501102), gd.StrenLimit) + string.Format(sAdd, ProNeed[0]),EMyColor.Red);
            }
            else
            {
                strReturn += string.Format(UnitySingleton<DataManager>.Instance.GetString(501102), gd.StrenLimit);
            }
        }
        //智力
        if (gd.IntellLimit > 0)
        {
            equipNEed[1] = gd.IntellLimit;
            if (!string.IsNullOrEmpty(strReturn))
            {
                strReturn += "\n";
            }
            if (player.GetPlayerFightProperty(FightShapePropType.FSPT_INTELLIGENCE) < (ulong)(long)gd.IntellLimit)
            {
                EquipErrorType = EquipErrorType != 0 ? EquipErrorType : 3;
                ProNeed[1] = gd.IntellLimit - (int)player.GetPlayerFightProperty(FightShapePropType.FSPT_INTELLIGENCE);
                totalNeedProPoint += ProNeed[1];
                strReturn += MyColor.SetColor(string.Format(UnitySingleton<DataManager>.Instance.GetString(501103), gd.IntellLimit) + string.Format(sAdd, ProNeed[1]),EMyColor.Red);
            }
            else
            {
                strReturn += string.Format(UnitySingleton<DataManager>.Instance.GetString(501103), gd.IntellLimit);
            }
        }
        //体力
        if (gd.PhyLimit > 0)
        {
            equipNEed[2] = gd.PhyLimit;
            if (!string.IsNullOrEmpty(strReturn))
            {
                strReturn += "\n";
            }
            if (player.GetPlayerFightProperty(FightShapePropType.FSPT_PHYSICAL) < (ulong)(long)gd.PhyLimit)
            {
                EquipErrorType = EquipErrorType != 0 ? EquipErrorType : 3;
                ProNeed[2] = gd.PhyLimit - (int)player.GetPlayerFightProperty(FightShapePropType.FSPT_PHYSICAL);
                totalNeedProPoint += ProNeed[2];
                strReturn += MyColor.SetColor(string.Format(UnitySingleton<DataManager>.Instance.GetString(501105), gd.PhyLimit) + string.Format(sAdd, ProNeed[2]), EMyColor.Red);
            }
            else
            {
                strReturn += string.Format(UnitySingleton<DataManager>.Instance.GetString(501105), gd.PhyLimit);
            }
        }
        //敏捷
        if (gd.AgileLimit > 0)
        {
            equipNEed[3] = gd.AgileLimit;
            if (!string.IsNullOrEmpty(strReturn))
            {
                strReturn += "\n";
            }
            if (player.GetPlayerFightProperty(FightShapePropType.FSPT_AGILE) < (ulong)gd.AgileLimit)
            {
                EquipErrorType = EquipErrorType != 0 ? EquipErrorType : 3;
                ProNeed[3] = gd.AgileLimit - (int)player.GetPlayerFightProperty(FightShapePropType.FSPT_AGILE);
                totalNeedProPoint += ProNeed[3];
                strReturn += MyColor.SetColor(string.Format(UnitySingleton<DataManager>.Instance.GetString(501104), gd.AgileLimit) + string.Format(sAdd, ProNeed[3]),EMyColor.Red);
            }
            else
            {
                strReturn += string.Format(UnitySingleton<DataManager>.Instance.GetString(501104), gd.AgileLimit);
            }
        }
        player = null;
        return strReturn;
    }
    public int EquipErrType()
    {
        return EquipErrorType;
    }

    /// <summary>
    /// Uses the state left by the last GetLimitStr. If the missing total exceeds the unspent
    /// points, it only informs the player how many resets are needed; otherwise it offers to assign
    /// exactly ProNeed.
    /// </summary>
    public void ShowEquipTip()
    {
        if (totalNeedProPoint > UnitySingleton<PlayerManager>.Instance.MainPlayer.SurplusPropPoint)
        {
            string strNeed = string.Empty;
            string strNow = string.Empty;
            // Always positive here because of the check above.
            int allNeed = (int)(totalNeedProPoint - UnitySingleton<PlayerManager>.Instance.MainPlayer.SurplusPropPoint);
            if (ProNeed[0] > 0)
            {
                strNow = strNow + UnitySingleton<DataManager>.Instance.GetString(98930) + equipNEed[0];
                strNeed = strNeed + UnitySingleton<DataManager>.Instance.GetString(98930) + ProNeed[0];
            }
            if (ProNeed[1] > 0)
            {
                if (!string.IsNullOrEmpty(strNow))
                {
                    strNow = strNow + "，";
                    strNeed = strNeed + "，";
                }
                strNow = strNow + UnitySingleton<DataManager>.Instance.GetString(98933) + equipNEed[1];
                strNeed = strNeed + UnitySingleton<DataManager>.Instance.GetString(98933) + ProNeed[1];
            }
            if (ProNeed[2] > 0)
            {
                if (!string.IsNullOrEmpty(strNow))
                {
                    strNow = strNow + "，";
                    strNeed = strNeed + "，";
                }
                strNow = strNow + UnitySingleton<DataManager>.Instance.GetString(98932) + equipNEed[2];
                strNeed = strNeed + UnitySingleton<DataManager>.Instance.GetString(98932) + ProNeed[2];
            }
            if (ProNeed[3] > 0)
            {
                if (!string.IsNullOrEmpty(strNow))
                {
                    strNow = strNow + "，";
                    strNeed = strNeed + "，";
                }
                strNow = strNow + UnitySingleton<DataManager>.Instance.GetString(98931) + equipNEed[3];
                strNeed = strNeed + UnitySingleton<DataManager>.Instance.GetString(98931) + ProNeed[3];
            }

            //计算 需要洗1点 转二 appReset
            int tansCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage < 2 ? 5 : 6;
            int needReset = allNeed / tansCount;
            if (allNeed % tansCount > 0)
            {
                needReset++;
            }
            strNeed = "[ff0000]" + strNeed + "[-]";
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK,
                string.Format(UnitySingleton<DataManager>.Instance.GetString(500029), strNow, strNeed, needReset));
        }
        else
        {
            string strNeed = string.Empty;
            if (ProNeed[0] > 0)
            {
                strNeed = UnitySingleton<DataManager>.Instance.GetString(98930) + ProNeed[0];
            }
            if (ProNeed[1] > 0)
            {
                if (!string.IsNullOrEmpty(strNeed))
                {
                    strNeed = strNeed + "，";
                }
                strNeed = strNeed + UnitySingleton<DataManager>.Instance.GetString(98933) + ProNeed[1];
            }
            if (ProNeed[2] > 0)
            {
                if (!string.IsNullOrEmpty(strNeed))
                {
                    strNeed = strNeed + "，";
                }
                strNeed = strNeed + UnitySingleton<DataManager>.Instance.GetString(98932) + ProNeed[2];
            }
            if (ProNeed[3] > 0)
            {
                if (!string.IsNullOrEmpty(strNeed))
                {
                    strNeed = strNeed + "，";
                }
                strNeed = strNeed + UnitySingleton<DataManager>.Instance.GetString(98931) + ProNeed[3];
            }

            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, string.Format(UnitySingleton<DataManager>.Instance.GetString(500030), strNeed), MessageDisposType.EquipAddPoint, OnMessageEvent);
        }
    }

    /// <summary>
    /// Only the EquipAddPoint OK button sends anything. It assigns the missing points for every
    /// attribute whose ProNeed is above 0.
    /// </summary>
    public void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (messageType == MessageDisposType.EquipAddPoint)
        {
            if (Event == EBtnType.OK)
            {
                MSGC2S_PROPERTY_ASSIGNPOINT addPoint = new MSGC2S_PROPERTY_ASSIGNPOINT();
                int needPro = 0;
                // The first pass counts entries so the message array can be sized exactly; the
                // second pass fills it in the same order.
                for (int i = 0; i < 4; i++)
                {
                    if (ProNeed[i] > 0)
                    {
                        needPro++;
                    }
                }
                addPoint.num = (uint)needPro;
                addPoint.mInfo = new MsgAddPiointInfo[addPoint.num];
                int tip = 0;
                for (int i = 0; i < 4; i++)
                {
                    if (ProNeed[i] > 0)
                    {
                        MsgAddPiointInfo msg = new MsgAddPiointInfo();
                        // Property ids are 1-based: index 0..3 maps to 1..4.
                        msg.nProp = (uint)(i + 1);
                        msg.nPoint = (uint)ProNeed[i];
                        addPoint.mInfo[tip] = msg;
                        tip++;
                    }
                }
                // EquipID is left unset for an item that is not a concrete owned one.
                if (gs != null)
                {
                    addPoint.EquipID = gs.ID;
                }
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(addPoint));
            }
        }
    }

    /// <summary>
    /// Colliders are refreshed before measuring so the table bounds include the current socket and
    /// set rows.
    /// </summary>
    protected override void SetSize()
    {
        NGUITools.UpdateWidgetCollider(itemGIP.gameObject);
        NGUITools.UpdateWidgetCollider(itemSuitP.gameObject);
        SetTopSize(labLimit.enabled ? 215 : 185);

        SetBottomSize(labBottemDesc.enabled ? 85 + (int)labBottemDesc.printedSize.y : 85);

        Bounds bTable = NGUIMath.CalculateRelativeWidgetBounds(uTable.transform);

        SetMidSize((int)bTable.size.y);
        // The scroll indicator appears only when the table is taller than the visible panel.
        if (bTable.size.y > uiPanel.GetViewSize().y)
        {
            sprProcess.SetDimensions(mid_size, 6);
            sprProcess.gameObject.SetActive(true);
        }
        else
        {
            sprProcess.gameObject.SetActive(false);
        }

        // A table shorter than 150 still gets a 150-tall viewport.
        if (bTable.size.y < 150)
        {
            InitStartPos(150);
        }
        else
        {
            InitStartPos(mid_size);
        }
        uTable.Reposition();
        // Repositioning rebuilds the row layout, then the table is pinned to a fixed top so
        // scrolling always starts at the first row.
        uTable.transform.localPosition = new Vector3(0f, 205f);
        base.SetSize();
    }
}
