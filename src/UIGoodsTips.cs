/*
 * Runs the item tooltip window. A ShowTip overload fills either the normal panel or the equipment
 * panel, and records the goods, its data and where the tip was opened from. For equipment, it can
 * also fill a compare panel with the item worn in the same slot. SetUIPos then lines the panels up
 * and records a vertical offset. SetBtnState(int) hides every action button, shows the set for
 * that entry location and stacks them 60 units apart. _OnClick maps a button name to an action: it
 * sends a server message, opens another window, or passes the goods to a static field of another
 * window, and usually hides the tip. Sale and decompose confirmations come back through
 * OnMessageEvent and OnEvnetSend.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIGoodsTips : UIWindow
{
    /// <summary>
    /// Panel for equipment goods. The equip click casts it to UIGoodsTipEquip, so the objEquip
    /// child must carry that subtype.
    /// </summary>
    UIGoodsTipBase tipEquip;
    /// <summary>
    /// Second panel that shows the item already worn in the same slot, placed beside tipEquip for
    /// comparison.
    /// </summary>
    UIGoodsTipBase tipEquipCompare;
    UIGoodsTipBase tipNormal;
    /// <summary>
    /// Searched first for the icon sprite; atlasTotem is tried only when this atlas lacks it.
    /// </summary>
    public UIAtlas atlasGood;
    public UIAtlas atlasTotem;
    
    /// <summary>
    /// Set by InitUI. Hide touches the three panels only once this is true, so hiding before init
    /// never reaches unassigned panels.
    /// </summary>
    protected bool bInit;

    /// <summary>
    /// Extra value passed to ShowTip. The exchange button unboxes it as uint, so for that entry it
    /// has to hold a boxed uint.
    /// </summary>
    protected object add_data;

    /// <summary>
    /// Static data of the shown goods; ShowTip(Goods) looks it up by OrgName.
    /// </summary>
    protected GoodsData gd;
    /// <summary>
    /// Concrete goods instance. ShowTip(GoodsData) sets it to null, and then the equip and rebuy
    /// buttons, which require it, stay hidden.
    /// </summary>
    protected Goods gs;
    protected Transform tranAllBtn;
    protected GameObject btnPM, btnSale, btnUse, btnEquip, btnMake, btnHC, btnXQ, btnEnchant,btnReBuy,btnCF;
	protected GameObject btnJX,btnDH;
    protected GameObject btnJS;
    protected GameObject btnCompose;  /// 化合
    protected GameObject btnForging; /// 锻造
    UILabel labBtnEquip;

    GameObject btnPut;
    GameObject btnOut;
    GameObject btnDecompose;

    /// <summary>
    /// Entry location of the tip. SetBtnState chooses the button set from it, and the equip, put
    /// and out clicks branch on it.
    /// </summary>
    public GoodsPosType curEnterType = GoodsPosType.OtherDefault;
    /// <summary>
    /// Count passed to MainPlayer.UseGoods on a direct use; starts at 1.
    /// </summary>
    protected int curUseNum = 1;

    /// <summary>
    /// Vertical shift added to every button slot in GetButtonPos: the caller's offset plus
    /// UIoffset.
    /// </summary>
    int btnoffset;
    /// <summary>
    /// Half the height difference when the compare panel is taller than the equip panel, as set by
    /// SetUIPos; 0 otherwise.
    /// </summary>
    int UIoffset;

    /// <summary>
    /// Source goods ID for the inherit message; the current goods gs is the destination.
    /// </summary>
    protected uint quickInheritID;    


    /// <summary>
    /// Binds the three panels and every action button by child path. If a child is missing,
    /// FindChild returns null and the next call throws. Has to run before ShowTip, SetBtnState or a
    /// click.
    /// </summary>
    public override void InitUI()
    {
        base.InitUI();
        bInit = true;
        tipNormal = this.transform.FindChild("objNormal").GetComponent<UIGoodsTipBase>();
        tipEquip = this.transform.FindChild("objEquip").GetComponent<UIGoodsTipBase>();
        tipEquipCompare = this.transform.FindChild("ObjCompare").GetComponent<UIGoodsTipBase>();

        tipNormal.Init(this);
        tipEquip.Init(this);
        tipEquipCompare.Init(this);

        // Every action button sits under this child, so positions from GetButtonPos are local to
        // it.
        tranAllBtn = this.transform.FindChild("Bottons");
        btnEquip = tranAllBtn.FindChild("Btn_Equip").gameObject;
        labBtnEquip = tranAllBtn.FindChild("Btn_Equip/LabT").GetComponent<UILabel>();
        btnPM = tranAllBtn.FindChild("Btn_PM").gameObject;
        btnSale = tranAllBtn.FindChild("Btn_Sale").gameObject;
        btnUse = tranAllBtn.FindChild("Btn_Use").gameObject;
        btnMake = tranAllBtn.FindChild("Btn_DZ").gameObject;

        btnPut = tranAllBtn.FindChild("Btn_Put").gameObject;
        btnOut = tranAllBtn.FindChild("Btn_Out").gameObject;
        btnDecompose = tranAllBtn.FindChild("Btn_Decompose").gameObject;
        btnEnchant = tranAllBtn.FindChild("Btn_Enchant").gameObject;
        btnCompose = tranAllBtn.FindChild("Btn_Compose").gameObject;
        btnForging = tranAllBtn.FindChild("Btn_Forging").gameObject;
        btnHC = tranAllBtn.FindChild("Btn_HC").gameObject;
        btnXQ = tranAllBtn.FindChild("Btn_XQ").gameObject;
        btnReBuy = tranAllBtn.FindChild("Btn_XF").gameObject;
        btnJX = tranAllBtn.FindChild("Btn_JX").gameObject;
        btnDH = tranAllBtn.FindChild("Btn_DH").gameObject;
        btnCF = tranAllBtn.FindChild("Btn_CF").gameObject;
        btnJS = tranAllBtn.FindChild("Btn_JS").gameObject;
    }

    public override void Hide()
    {
        if (bInit)
        {
            tipEquip.Hide();
            tipNormal.Hide();
            tipEquipCompare.Hide();
        }
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Name-to-case table shared by all instances. It is built on the first click and reused
    /// afterwards, mapping 20 button names to 0 through 19.
    /// </summary>
    static Dictionary<string, int> ph = null;
    /// <summary>
    /// Dispatches a click by button name; a null or unknown name does nothing. Several cases hide
    /// the tip only when a null check or a function check passes, and otherwise leave it open.
    /// </summary>
    public void _OnClick(string btnName)
    {
        string _str = btnName;
        if (null != _str)
        {
            if (null == ph)
            {
                ph = new Dictionary<string, int>(20);
                ph.Add("CloseTip", 0);
                ph.Add("Btn_Sale", 1);
                ph.Add("Btn_PM", 2);
                ph.Add("Btn_XF", 3);
                ph.Add("Btn_Equip", 4);
                ph.Add("Btn_Use", 5);
                ph.Add("Btn_CF", 6);
                ph.Add("Btn_DZ", 7);
                ph.Add("Btn_Out", 8);
                ph.Add("Btn_Put", 9);
                ph.Add("Btn_Decompose", 10);
                ph.Add("Btn_Quick", 11);
                ph.Add("Btn_HC", 12);
                ph.Add("Btn_JX", 13);
                ph.Add("Btn_DH", 14);
                ph.Add("Btn_JS", 15);
                ph.Add("Btn_XQ", 16);
                ph.Add("Btn_Enchant", 17);
                ph.Add("Btn_Compose", 18);
                ph.Add("Btn_Forging", 19);
            }
            int _index;
            if (ph.TryGetValue(_str, out _index))
            {
                switch (_index)
                {
                    //close
                    case 0:
                        {
                            this.Hide();
                        }
                        break;
                    case 1:
                        {
                            WantSaleGood();
                        }
                        break;
                    case 2:
                        {
                            // Passes the goods to the auction sell screen through static fields
                            // before the auction window opens, so that window finds them already
                            // set.
                            UIAuctionSell.sellGoods = gs;
                            UIAuctionSell.bShortcut = true;
                            UIAuction.shortcutSell = true;
                            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIAuction);
                            Hide();
                        }
                        break;
                    //rebuy
                    case 3:
                        {
                            // A RebuyGIndex of 0 falls back to the item's own index: RebuyGIndex 0
                            // with GoodIndex 1203 gives 1203, while RebuyGIndex 55 gives 55.
                            int index = gd.RebuyGIndex == 0 ? gd.GoodIndex : gd.RebuyGIndex;
                            UIRebuyGood.OpenRebuy(gs.ID, index);
                            Hide();
                        }
                        break;
                    //装备
                    case 4:
                        {
                            // Inside the equipment screen this button unequips. Elsewhere it
                            // equips, unless EquipErrType returns 3, in which case the panel's
                            // equip tip is shown instead. The tip hides in every branch.
                            if (this.curEnterType != GoodsPosType.EquipUI)
                            {
                                if (((UIGoodsTipEquip)tipEquip).EquipErrType() != 3)
                                {
                                    SendEquip();
                                }
                                else
                                {
                                    ((UIGoodsTipEquip)tipEquip).ShowEquipTip();
                                }
                            }
                            else
                            {
                                SendEquipDown();
                            }

                            Hide();
                        }
                        break;
                    //usegood
                    case 5:
                        {
                            this.UseGoods();
                        }
                        break;
                    //batch
                    case 6:
                        {
                            // Opens the batch dialog in mode 2 for the whole stack; UseGoods opens
                            // the same dialog in mode 1.
                            UnitySingleton<UIManager>.Instance.ShowBatch(2, gs.ID, gd.GoodIndex, gs.Amount);
                            Hide();
                        }
                        break;
                    //锻造
                    case 7:
                        {
                            // Wings go to their own window. The return skips the general
                            // function-10 check even when function 64 is unavailable, and in that
                            // case the tip stays open.
                            if (null != gd && gd.EquipPos == EQUIP_POS.EPOS_WINGS)
                            {
                                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(64))
                                {
                                    UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIWIngSystem);
                                    Hide();
                                }
                                return;
                            }
                            if (UnitySingleton<DataManager>.Instance.FunctionCanUse(10))
                            {
                                UnitySingleton<UIManager>.Instance.ShowEquipmentUI(EquipUIType.Upgrade);
                                Hide();
                            }
                        }
                        break;
                    //打造放出//分解放出
                    case 8:
                        {
                            // Takes the item back out of the decompose list, the depot or the
                            // drawing compose window, depending on the entry location; other entry
                            // types only hide the tip.
                            if (curEnterType==GoodsPosType.Decompose)
                            {
                                UIDecompose.OutEquip(gs.ID);
                            }
                            else if (curEnterType == GoodsPosType.Depot)
                            {
                                MSGC2S_DEPOT_OUT msg = new MSGC2S_DEPOT_OUT();
                                msg.nGoodID = gs.ID;
                                // Moves the whole stack, with ucAutoFind set to 1 and a zero
                                // position index.
                                msg.ucAutoFind = 1;
                                msg.nBackPackPosIndex = 0;
                                msg.bNum = gs.Amount;
                                UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
                            }
                            else if (curEnterType == GoodsPosType.DrawingCompose_)
                            {
                                UIDrawingCompose.outID = gs.ID;
                                UIDrawingCompose.bRefreshOut = true;
                            }
                            Hide();
                        }
                        break;
                    //分解放入/打造放入
                    case 9:
                        {
                            // Reverse of case 8: puts the item into the decompose list, into the
                            // depot as the whole stack, or into the forging list through a static
                            // ID.
                            if (curEnterType == GoodsPosType.Packet_Decompose)
                            {
                                UIDecompose.PutEquip(gs);
                            }
                            else if (curEnterType == GoodsPosType.Packet_Depot)
                            {
                                MSGC2S_DEPOT_IN msg = new MSGC2S_DEPOT_IN();
                                msg.nGoodID = gs.ID;
                                msg.ucAutoFind = 1;
                                msg.nDepotPosIndex = 0;
                                msg.nNum = gs.Amount;
                                UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
                            }
                            else if (curEnterType == GoodsPosType.DuanZao)
                            {
                                UIEquipmentList.WantPutInGoodID = gs.ID;
                            }
                            Hide();
                        }
                        break;
                    //分解
                    case 10:
                        {
                            // 如果装备品质不低于4，提示操作
                            if (gd.Quality >= 4)
                            {
                                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, 150332, MessageDisposType.Decompose, OnEvnetSend);
                            }
                            else
                            {
                                // Below quality 4, an item with an upgrade level above zero still
                                // asks for confirmation. Only an item meeting neither condition is
                                // decomposed and hidden at once; confirmed prompts finish in
                                // OnEvnetSend under Decompose.
                                if(gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL) > 0)
                                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, 150603, MessageDisposType.Decompose, OnEvnetSend);
                                else
                                { UIDecompose.DecomposeMsg(gs.ID); Hide(); }       
                            }
                        }
                        break;
                    //快捷
                    case 11:
                        {
                            if (null != gd)
                            {
                                PlayerManager.SendSetKey(6, (uint)gd.GoodIndex);
                                Hide();
                            }
                        }
                        break;
                    //化合
                    case 12:
                        {
                            if (null != gd)
                            {
                                UIHeCheng.Open(gd.GoodIndex);
                                Hide();
                            }

                        }
                        break;
                    //捐赠
                    case 13:
                        {
                            if (null != gs)
                            {
                                UITradeDepot.AskJX(gs.ID);
                                Hide();
                            }
                        }
                        break;
                    //兑换
                    case 14:
                        {
                            if (null != add_data)
                            {
                                // This cast unboxes add_data and throws InvalidCastException
                                // unless it holds a boxed uint.
                                uint exid = (uint)add_data;
                                UITradeDepot.AskDH(exid);
                                Hide();
                            }

                        }
                        break;
                    //拍卖
                    case 15:
                        {
                            // The break leaves the switch, so without goods the tip stays open.
                            if ( null == gs) break;
                            UIAuctionSell.sellGoods = gs;
                            // Flags the auction sell screen to pick up sellGoods on its next
                            // refresh.
                            UIAuctionSell.bRefreshPut = true;
                            Hide();
                        }
                        break;
                    case 16:
                        {
                            if (UnitySingleton<DataManager>.Instance.FunctionCanUse(26))
                            {
                                UnitySingleton<UIManager>.Instance.ShowEquipmentUI(EquipUIType.Inlay);
                                Hide();
                            }
                        }
                        break;
                    //附魔
                    case 17:
                        {
                            UnitySingleton<UIManager>.Instance.ShowEquipmentUI(EquipUIType.Enchant);
                            Hide();
                        }
                        break;
                    //化合
                    case 18:
                        {
                            UIHeCheng.Open(gd.GoodIndex);
                            Hide();
                        }
                        break;
                    //锻造
                    case 19:
                        {
                            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIEquipment);
                            Hide();
                        }
                        break;
                }
            }
        }

    }

    /// <summary>
    /// Sends an inherit from quickInheritID onto the current goods. Upgrade, inlay and polish are
    /// always carried over; only the suit flag varies.
    /// </summary>
    void SendInheritWithSuit(bool bSuit)
    {
        MSGC2S_INHERIT_GOODS msg = new MSGC2S_INHERIT_GOODS();
        msg.srcgoodsid = quickInheritID;
        msg.dstgoodsid = gs.ID;
        msg.isupgrade = (byte)1;
        msg.isinlay = (byte)1;
        msg.ispolish = (byte)1;
        msg.issuit = (byte)(bSuit ? 1 : 0);
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }

    /// <summary>
    /// Picks how to use the item. The three named potions open the HP pool window, and the named
    /// trial card opens its own window. A batchable stack of more than one opens the batch dialog.
    /// Anything else is used directly with curUseNum.
    /// </summary>
    void UseGoods()
    {        
        if (gs.OrgName.Equals("初级血池药水") || gs.OrgName.Equals("中级血池药水") || gs.OrgName.Equals("高级血池药水"))
        {
            // Returning here skips Hide, so the tip stays open while function 8 is unavailable.
            if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(8))
                return;
            // Hides the role main window first, if it is open.
            if (UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIRoleMain) != null)
                UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIRoleMain).GetComponent<UIRoleMainCtrl>().Hide();
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIHPPool);
        }
        else if (gs.OrgName.Equals("体验VIP卡"))
        {
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIExperienceVip);
        }
        else if (gd.Batch == 1 && gs.Amount > 1)
        {
            UnitySingleton<UIManager>.Instance.ShowBatch(1, gs.ID, gd.GoodIndex, gs.Amount);
           
        }
        else
        {
            UnitySingleton<PlayerManager>.Instance.MainPlayer.UseGoods(gs, curUseNum);
        }
       
        Hide();
    }

    void _changeSalePrice()
    { }


    public void _OnInputChange(string text)
    {
    }


    void SendEquipDown()
    {
        MSGC2S_UNEQUIP msg = new MSGC2S_UNEQUIP();
        msg.nGoodID = gs.ID;
        // Takes the slot from DataManager.equipPos rather than from the goods data.
        msg.nPos = (uint)UnitySingleton<DataManager>.Instance.equipPos;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }

    void SendSale()
    {
        MSGC2S_SHOPSELL msg = new MSGC2S_SHOPSELL();
        msg.nGoodsID = gs.ID;
        // Sells the whole stack, with Amount cast to uint.
        msg.nGoodsNum = (uint)gs.Amount;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
        Hide();
    }

    /// <summary>
    /// Asks for confirmation before selling. The prompt is string 100168 formatted with the amount
    /// and the name, and OnMessageEvent sends the sale only on OK. Without goods or data, nothing
    /// happens.
    /// </summary>
    void WantSaleGood()
    {
        if (gs == null || gd == null) return;
        string content = string.Format(UnitySingleton<DataManager>.Instance.GetString(100168),gs.Amount, gd.GetName());
        UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, content, MessageDisposType.SaleGood, OnMessageEvent);
    }

    /// <summary>
    /// Callback for the sale and inherit prompts. For the inherit warning, every button sends the
    /// inherit, with the suit flag set only on OK. A sale goes out only on OK.
    /// </summary>
    void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        switch (messageType)
        {
            case MessageDisposType.InheritSuitWarn:
                {
                    SendInheritWithSuit(Event == EBtnType.OK);
                }
                break;
            case MessageDisposType.SaleGood:
                {
                    if (Event == EBtnType.OK)
                    {
                        SendSale();
                    }
                }
                break;
        }
    }

    void SendEquip()
    {
        MSGC2S_EQUIP msg = new MSGC2S_EQUIP();
        msg.nGoodID = gs.ID;
        msg.nBackPackPosIndex = gs.PackegPos;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }

    /// <summary>
    /// 显示	商店购买物品的提示
    /// </summary>
    public void ShowTip(GoodsData gdata, GoodsPosType itemType, object adddata = null)
    {
        if (gdata == null)
         {
             return;
         }
         add_data = adddata;
		 gd = gdata;

         curEnterType = itemType;
         gs = null;
        if (gd.Type == GOODS_TYPE.GT_EQUIPMENT)
        {
            tipEquip.SetData(gd, null, true);
            tipNormal.Hide();
            _SetItemAltas(tipEquip);
            // Compares only when something is worn in the same slot. Otherwise the main panel is
            // centered and the compare panel is hidden.
            Goods tep = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipment(gd.EquipPos);
            if (tep != null)
            {
                int itemPower = gd.GetGoodsFightPower();
                int GoodsPower = tep.GetGoodsFightPower();
                tipEquipCompare.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(tep.OrgName), tep, false);
                tipEquip.transform.localPosition = new Vector3(170f, 0f, 0f);
                _SetItemAltas(tipEquipCompare);
            }
            else
            {
                tipEquip.transform.localPosition = new Vector3(0f, 0f, 0f);
                tipEquipCompare.Hide();
            }
        }
        else
        {
            tipNormal.SetData(gd, null, true);
            tipEquip.Hide();
            _SetItemAltas(tipNormal);
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Points the panel's icon at whichever atlas holds its sprite, trying atlasGood first. An
    /// empty icon name, or a name found in neither atlas, leaves the atlas unchanged.
    /// </summary>
    private void _SetItemAltas(UIGoodsTipBase t)
    {
        string strIconIndex = t.GetItemGoodIconName();
        if (!strIconIndex.Equals(string.Empty))
        {
            if (atlasGood.GetSprite(strIconIndex) != null) t.SetSpriteAtlas(atlasGood);
            else if (atlasTotem.GetSprite(strIconIndex) != null) t.SetSpriteAtlas(atlasTotem);
        }
    }

    /// <summary>
    /// 显示	具体物品的提示信息
    /// </summary>
    public void ShowTip(Goods Good, GoodsPosType itemType, object adddata = null)
    {
        if (Good == null)
        {
            return;
        }
        add_data = adddata;

        curEnterType = itemType;
		gs = Good;
        gd = UnitySingleton<GoodsManager>.Instance.GetGoods(Good.OrgName);
        
        if (gd == null) return;
        
        // Equipment starts centered with no compare. The compare panel appears only when this item
        // is not worn and a different item occupies its slot.
        if (gd.Type == GOODS_TYPE.GT_EQUIPMENT)
        {
            tipEquip.SetData(gd, Good, true);
            tipNormal.Hide();
            _SetItemAltas(tipEquip);
            tipEquip.transform.localPosition = new Vector3(0f, 0f, 0f);
            tipEquipCompare.Hide();

            if (!UnitySingleton<PlayerManager>.Instance.MainPlayer.BInEquip(gs.ID))
            {
                Goods tep = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipment(gd.EquipPos);

                if (tep != null && tep.ID != gs.ID)
                {
                    int itemPower = gs.GetGoodsFightPower();
                    int GoodsPower = tep.GetGoodsFightPower();
                    tipEquipCompare.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(tep.OrgName), tep, false);
                    tipEquip.transform.localPosition = new Vector3(170f, 0f, 0f);
                    _SetItemAltas(tipEquipCompare);
                }
            }
            
        }
        else
        {
            tipNormal.SetData(gd, Good, true);
            tipEquip.Hide();
            tipEquipCompare.Hide();
            _SetItemAltas(tipNormal);
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets visibility from the flags and the goods, then stacks the visible buttons from slot 0
    /// upward in a fixed order: sale, auction, split, HC, use, inlay, equip, rebuy, make, enchant,
    /// compose, forging. Each shown button takes the next slot. With only sale and use visible and
    /// btnoffset 0, they sit at y -350 and -290.
    /// </summary>
    void SetButtonShow(bool bShowEquip, bool bShowUse, bool bShowDZ,bool bShowHC,bool bShowPM,bool bShowSale,bool bShowEnchant,bool bShowQuick, bool bShowForging, bool bShowReBuy,bool bCanCF)
    {
        int tranOffset = 0;

        btnPM.SetActive(bShowPM);
        // Equip needs an effective instance and rebuy needs an ineffective one, so with no
        // instance both stay hidden.
        btnEquip.SetActive(bShowEquip && gs != null && gs.GoodsIsEffective);
        btnReBuy.SetActive(bShowReBuy && gs != null && !gs.GoodsIsEffective);
        btnUse.SetActive(bShowUse);
        btnCF.SetActive(bCanCF);
        btnMake.SetActive(bShowDZ);
        btnHC.SetActive(bShowHC);
        btnEnchant.SetActive(bShowEnchant);
        btnCompose.SetActive(bShowEnchant);
        btnForging.SetActive(bShowForging);

        // The sale button also hides while the item is worn.
        if (gs != null) btnSale.SetActive(bShowSale && !UnitySingleton<PlayerManager>.Instance.MainPlayer.BInEquip(gs.ID));
        else btnSale.SetActive(bShowSale);



        if (gd.CanBeSale == false) HideSale();

        if (btnSale.activeSelf)
        {
            btnSale.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (btnPM.activeSelf)
        {
            btnPM.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (btnCF.activeSelf)
        {
            btnCF.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }
      
        if (bShowHC)
        {
            btnHC.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }
        if (bShowUse)
        {
            btnUse.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        // The inlay button shows only for AuxType 1, and takes a slot only in that case.
        if (gd.AuxType == 1)
        {
            btnXQ.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }
        btnXQ.SetActive(gd.AuxType == 1);



        if (btnEquip.activeSelf)
        {
            btnEquip.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (btnReBuy.activeSelf)
        {
            btnReBuy.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (bShowDZ)
        {
            btnMake.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (bShowEnchant)
        {
            btnEnchant.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (bShowEnchant)
        {
            btnCompose.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (bShowForging)
        {
            btnForging.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }
    }

    /// <summary>
    /// Refreshes the buttons for the current goods. It stores the caller's offset plus UIoffset,
    /// then picks the button set. It needs gd from ShowTip and reads UIoffset as SetUIPos last left
    /// it: an offset of 10 with UIoffset 50 gives 60.
    /// </summary>
    public void SetBtnState(int btnoffset)
    {
        this.btnoffset = btnoffset + UIoffset;
        SetBtnState(gd.Type==GOODS_TYPE.GT_EQUIPMENT, gd.CanBeUse,gd);
    }

    /// <summary>
    /// Lays out the panels. Alone, the equipment panel is centered and the buttons sit at x 232.
    /// With the compare panel active, compare goes to x -240, equip to x 170 and the buttons to x
    /// 402. The shorter panel is shifted vertically by half the height difference, using integer
    /// division: sizes 301 and 200 give 50. UIoffset is set only when the equip panel is the
    /// shorter one.
    /// </summary>
    public void SetUIPos()
    {
        tipEquip.transform.localPosition = new Vector3(0f, 0f, 0f);
        UIoffset = 0;
        tranAllBtn.localPosition = new Vector3(232f, 170f, 0f);
        if (tipEquipCompare.gameObject.activeSelf)
        {
            int tempCompareSize = tipEquipCompare.ItemSize;
            int tempEquipSize = tipEquip.ItemSize;
            tipEquipCompare.transform.localPosition = new Vector3(-240f, 0f, 0f);
            tipEquip.transform.localPosition = new Vector3(170f, 0f, 0f);
            tranAllBtn.localPosition = new Vector3(402f, 170f, 0f);
            if (tempCompareSize > tempEquipSize)
            {
                tipEquip.transform.localPosition =new Vector3(170f, (tempCompareSize - tempEquipSize)/2, 0f);
                UIoffset = (tempCompareSize - tempEquipSize)/2;
            }
            else if (tempCompareSize < tempEquipSize)
            {
                tipEquipCompare.transform.localPosition = new Vector3(-240f, (tempEquipSize- tempCompareSize)/2, 0f);
            }
        }
    }

    /// <summary>
    /// Slot sNum sits 60 units per step above slot 0 at -350, shifted by btnoffset: slot 3 with
    /// btnoffset 0 gives y -170.
    /// </summary>
    Vector3 GetButtonPos(int sNum)
    {
        return new Vector3(0f, -350 + 60 * sNum + btnoffset, 0);
    }

    /// <summary>
    /// 不可拿出来卖
    /// </summary>
    void HideSale()
    {

    }

    /// <summary>
    /// Hides every action button. Each SetBtnState starts here, so only the chosen set stays
    /// visible.
    /// </summary>
    void HideAllBtn()
    {
        btnEquip.SetActive(false);
        btnSale.SetActive(false);
        btnUse.SetActive(false);
        btnMake.SetActive(false);
        btnHC.SetActive(false);
        btnXQ.SetActive(false);
        btnPut.SetActive(false);
        btnOut.SetActive(false);
        btnDecompose.SetActive(false);
        btnEnchant.SetActive(false);
        btnCompose.SetActive(false);
        btnReBuy.SetActive(false);
        btnForging.SetActive(false);
        btnJX.SetActive(false);
        btnDH.SetActive(false);
        btnCF.SetActive(false);
        btnPM.SetActive(false);
        btnJS.SetActive(false);
    }

    /// <summary>
    /// The out button is shared with the decompose screen, so its label is reset to string 150466
    /// on each call. This method clears no other buttons; SetBtnState has already hidden them.
    /// </summary>
    void SetDepotBtnShow(bool bShowOut, bool bShowPut)
    {
        int tranOffset = 0;
        btnOut.transform.FindChild("_Lab").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(150466);
        btnOut.SetActive(bShowOut);
        btnPut.SetActive(bShowPut);

        if (bShowOut)
        {
            btnOut.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (bShowPut)
        {
            btnPut.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }
    }

    /// <summary>
    /// Same layout as the depot version, with an extra decompose slot; it relabels the out button
    /// with string 150329.
    /// </summary>
    void SetDecomposeBtnShow(bool bShowOut, bool bShowPut, bool bShowDecompose)
    {
        HideAllBtn();
        int tranOffset = 0;
        btnOut.transform.FindChild("_Lab").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(150329);
        btnOut.SetActive(bShowOut);
        btnPut.SetActive(bShowPut);
        btnDecompose.SetActive(bShowDecompose);

        if (bShowOut)
        {
            btnOut.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (bShowPut)
        {
            btnPut.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }

        if (bShowDecompose)
        {
            btnDecompose.transform.localPosition = GetButtonPos(tranOffset);
            tranOffset++;
        }
    }

    /// <summary>
    /// The auction entry shows only the JS button, in slot 0.
    /// </summary>
    void SetAuctionBtnShow()
    {
        HideAllBtn();
        btnJS.SetActive(true);
        int tranOffset = 0;
        btnJS.transform.localPosition = GetButtonPos(tranOffset);
    }

    /// <summary>
    /// Callback for the decompose and quick-inherit prompts. OK on decompose sends the decompose
    /// message for gs and hides the tip; OK on quick inherit only hides it. Any other button leaves
    /// the tip open.
    /// </summary>
    public void OnEvnetSend(MessageDisposType mType, bool bCheck, EBtnType Event)
    {
        switch (mType)
        {
            case MessageDisposType.Decompose:
                {
                    if (Event == EBtnType.OK)
                    {
                        UIDecompose.DecomposeMsg(gs.ID);
                        Hide();
                    }
                }
                break;
            case MessageDisposType.QuickInherit:
                {
                    if (Event == EBtnType.OK)
                    {
                        Hide();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Chooses the button set by entry location after clearing every button. The equipment screen
    /// and the backpack both use SetButtonShow, with different flags. Chat, forging and default
    /// entries show nothing. The remaining entries go to the decompose, depot, auction or trade
    /// helpers.
    /// </summary>
    void SetBtnState(bool bEquip, bool canUse,GoodsData gData)
    {
        HideAllBtn();

        switch (curEnterType)
        {
            case GoodsPosType.EquipUI:
                {
                    labBtnEquip.text = UnitySingleton<DataManager>.Instance.GetString(100080);
                    // In the equipment screen, make shows for every slot except EPOS_FLY, and
                    // auction, enchant and split stay off.
                    SetButtonShow(bEquip, canUse, gd.EquipPos != EQUIP_POS.EPOS_FLY, DataManager.CanHeCheng(gd.GoodIndex), false, gd.CanBeSale, false, gd.CanSetQuick, gd.ManuType == 1, gd.XFCost > 0, false);
                }
                break;
            case GoodsPosType.Packet:
                {
                    labBtnEquip.text = UnitySingleton<DataManager>.Instance.GetString(100079);
                    // In the backpack, make stays off. Auction needs an instance with auction
                    // state 1, an equipment or material type and RecPrice above 0. Enchant needs a
                    // nonzero SchemeType, and split needs a stack of more than 1.
                    SetButtonShow(bEquip, canUse, false, DataManager.CanHeCheng(gd.GoodIndex), gs != null && gs.GetAuctionState() == 1 && (gd.Type == GOODS_TYPE.GT_EQUIPMENT || gd.Type == GOODS_TYPE.GT_MATERIAL) && gd.RecPrice > 0, gd.CanBeSale, gd.SchemeType != 0, gd.CanSetQuick, gd.ManuType == 1, gd.XFCost > 0, gs != null && gs.Amount > 1);
                }
                break;
            case GoodsPosType.ChatShow:
            case GoodsPosType.Forging:
            case GoodsPosType.OtherDefault:
                {
                    //默认-不显示
                }
                break;
            case GoodsPosType.Auction:
                {
                    SetAuctionBtnShow();
                }
                break;
            case GoodsPosType.Packet_Decompose:
                {
                    SetDecomposeBtnShow(false, true, true);
                }
                break;
            case GoodsPosType.Decompose:
                {
                    SetDecomposeBtnShow(true, false, false);
                }
                break;
            case GoodsPosType.Packet_Depot:
                {
                    SetDepotBtnShow(false, true);
                }
                break;
            // Depot and drawing compose both show only out, while DuanZao shows only put, like the
            // backpack-to-depot case.
            case GoodsPosType.Depot:
            case GoodsPosType.DrawingCompose_:
                {
                    SetDepotBtnShow(true, false);
                }
                break;
            case GoodsPosType.DuanZao:
                {
                    SetDepotBtnShow(false, true);
                }
                break;
            case GoodsPosType.UITradeDonor:
                {
                    ShowTradeDonor();
                }
                break;
            case GoodsPosType.UITradeExchang:
                {
                    ShowTradeExchange();
                }
                break;
        }
    }

    /// <summary>
    /// Relies on SetBtnState having hidden every button first; the single button takes slot 0.
    /// </summary>
    void ShowTradeDonor()
    {
        btnJX.SetActive(true);
        btnJX.transform.localPosition = GetButtonPos(0);
    }
    void ShowTradeExchange()
    {
        btnDH.SetActive(true);
        btnDH.transform.localPosition = GetButtonPos(0);
    }
}
