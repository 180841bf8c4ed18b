/*
 * Shows one equipment item's suit state, the materials needed to give it a suit (type 1) or
 * convert its suit (type 2), and sends the recast request to the server. Other code drives the
 * panel through two static fields, WantShowGoods and ShowMakeEnd, which FixedUpdate reads and
 * clears once per tick. Show resets the panel and sets the suit type. ShowSuitDetail then fills
 * the labels, cost slots, property rows and the shortage list that TryMake checks before sending.
 * Child components are looked up by path on first use.
 */
using Message;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipSuit : MonoBehaviour
{
    /// <summary>
    /// Set from outside to ask for this goods to be displayed; FixedUpdate shows it on its next
    /// tick and resets the field to null.
    /// </summary>
    static public Goods WantShowGoods;
    /// <summary>
    /// Goods ID of a finished recast; zero means nothing is pending. FixedUpdate clears it whether
    /// or not it matches the goods on display.
    /// </summary>
    static public uint ShowMakeEnd = 0;

    bool bInit = false;
    /// <summary>
    /// Every entry point calls this first, and the bInit guard makes the child lookups run only
    /// once.
    /// </summary>
    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        itemCurEquip = transform.FindChild("Item_GoodSuit").GetComponent<Item_Good>();
        BtnShowType1 = transform.FindChild("BtnShowType1").gameObject;
        BtnShowType2 = transform.FindChild("BtnShowType2").gameObject;
        uTab = transform.FindChild("ProInfo/Tabel").GetComponent<UITable>();
        objSuccess = transform.FindChild("ObjSucess").gameObject;
        makeEffect = transform.FindChild("make_effect").GetComponent<ParticleSystem>();
        labSuitName = transform.FindChild("ProInfo/LabSuitName").GetComponent<UILabel>();
        labEquipName = transform.FindChild("Lab_GoodsName").GetComponent<UILabel>();
        objMakeBtn = transform.FindChild("Btn_Make").gameObject;
        objMakeFinish = transform.FindChild("Btn_MakeEnd").gameObject;
        objMakeSuccessTip = transform.FindChild("ObjSucessTip").gameObject;
        // Slot names use a 1-based suffix, so i = 0 finds "Item_Cost1" and "Item_Pro1".
        for(int i=0;i<3;i++)
        {
            itemCost[i] = transform.FindChild("Item_Cost"+(i+1)).GetComponent<Item_Good>();
            itemPro[i] = uTab.transform.FindChild("Item_Pro" + (i + 1)).GetComponent<Item_SuitPro>();
        }
    }
    void ShowEmpty()
    {
        InitComponent();
        labSuitName.text = string.Empty;
        labEquipName.text = string.Empty;
        itemCurEquip.ShowEmpty();
        for (int i = 0; i < 3; i++)
        {
            itemCost[i].ShowEmpty();
            itemPro[i].Hide();
        }
    }

    uint CurShowEquipID;
    GameObject BtnShowType1, BtnShowType2;
    ParticleSystem makeEffect;
    /// <summary>
    /// Suit type 1 gives a suit to an item that has none, and type 2 converts an existing one. The
    /// default is 1.
    /// </summary>
    public void Show(int SuitType = 1)
    {
        InitComponent();
        ShowEmpty();
        CurShowEquipID = 0;
        // No goods is shown now, so there is nothing to make until one is picked.
        canMake = false;
        CurShowSuitType = SuitType;
        // Each type shows the button for the other type: type 1 activates BtnShowType2.
        BtnShowType1.SetActive(SuitType == 2);
        BtnShowType2.SetActive(SuitType == 1);
        gameObject.SetActive(true);
    }

    int CurShowSuitType = 0;
    int NowSuitID = 0;
    GameObject objMakeBtn, objMakeFinish, objMakeSuccessTip;
    bool canMake;
    void ShowSuitDetail(Goods gs, bool showSuccessTip = false)
    {
        // A repeat request for the goods already shown is ignored. After a recast, FixedUpdate
        // sets CurShowEquipID to 0 first so that the refresh still runs.
        if (gs != null && CurShowEquipID == gs.ID)
        {
            return;
        }
        // The shortages and canMake are reset before any early return, so TryMake never acts on
        // data from the previous goods.
        NotEnoughStuffList.Clear();
        CurShowEquipID = gs == null ? 0 : gs.ID;
        objSuccess.SetActive(showSuccessTip);
        objMakeSuccessTip.SetActive(false);
        canMake = false;
        ShowEmpty();
        if (gs == null)
        {
            return;
        }
        GoodsData data=UnitySingleton<GoodsManager>.Instance.GetGoods(gs.OrgName);
        if (data == null)
        {
            return;
        }
        // This is the suit ID stored on the goods, with 0 for none. The name prefix depends on
        // whether it matches the item's SuitID1 or SuitID2.
        int tempAddvalue = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_SUITID);
        if (tempAddvalue > 0 && tempAddvalue == data.SuitID1)
        {
            labEquipName.text = UnitySingleton<DataManager>.Instance.GetString(501760);
        }
        else if (tempAddvalue > 0 && tempAddvalue == data.SuitID2)
        {
            labEquipName.text = UnitySingleton<DataManager>.Instance.GetString(501759);
        }
        if (showSuccessTip)
        {
            // The success tip appears only for items with quality of at least 5 and star level of
            // at least 2, and never in type 2.
            objMakeSuccessTip.SetActive(data.Quality >= 5 && data.StarLv >= 2 && CurShowSuitType != 2);
        }
        labEquipName.text += data.GetName(true);
        itemCurEquip.SetData(gs, 1L, false);
        // Items below this gate get no buttons and no suit properties. Type 1 needs quality of at
        // least 5 or star level of at least 1, and type 2 needs quality of at least 5 or star
        // level of at least 2. For example, quality 4 with star 1 passes for type 1 but not for
        // type 2.
        if ( ( CurShowSuitType == 1 && data.Quality <5 && data.StarLv<1)
            ||(CurShowSuitType == 2 && data.Quality <5 && data.StarLv<2))
        {
            objMakeBtn.SetActive(false);
            objMakeFinish.SetActive(false);
            return;
        }
        NowSuitID = CurShowSuitType == 1 ? data.SuitID1 : data.SuitID2;
        if (CurShowSuitType == 1)
        {
            // Type 1 can only be used on goods that have no suit yet.
            canMake = tempAddvalue == 0;
        }
        else
        {
            if (tempAddvalue == 0)
            {
                return;
            }
            //无自己的随机套装属性，不能转换
            canMake = (tempAddvalue == data.SuitID1);
        }
        if (!canMake)
        {
            for (int i = 0; i < 3; i++)
            {
                itemCost[i].ShowEmpty();
            }
        }
        else
        {
            // The costs are looked up by equipment slot and step level, and NotEnoughStuffList is
            // filled as they are read.
            SetSuitCostData((int)data.EquipPos,data.StepLv);
        }
        // Exactly one of the two buttons is visible.
        objMakeBtn.SetActive(canMake);
        objMakeFinish.SetActive(!canMake);
        SetSuitProInfo();
    }
    /// <summary>
    /// The header reads like "Name(2/5)": the number of same-suit pieces the player wears, over the
    /// suit's maximum. Only the first three bonus entries get rows, and any unused rows are hidden.
    /// </summary>
    void SetSuitProInfo()
    {
        SuitInfo tSuiftInfo = UnitySingleton<DataManager>.Instance.GetSuitInfoByID(NowSuitID);
        if (tSuiftInfo == null)
        {
            return;
        }
        int sameCount=UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameSuitCount(NowSuitID);
        labSuitName.text = UnitySingleton<DataManager>.Instance.GetString(tSuiftInfo.NameIndex)
            + "(" + sameCount + "/" + tSuiftInfo.MaxSuitCount + ")";
        for(int i=0;i<3;i++)
        {
            if(i<tSuiftInfo.scil.Count)
            {
                itemPro[i].SetData(tSuiftInfo.scil[i],sameCount);
            }
            else
            {
                itemPro[i].Hide();
            }
        }
        // Rows may have been shown or hidden, so the table is asked to lay itself out again.
        uTab.repositionNow=true;
    }
    /// <summary>
    /// Type 1 uses only the first material, and type 2 adds the second and third. A slot is filled
    /// only when both its count and its ID are positive. Shortages are added in slot order, so
    /// TryMake reports the first missing material.
    /// </summary>
    void SetSuitCostData(int pos,int stepLV)
    {
        SuitPosCostStuff suitCost= UnitySingleton<DataManager>.Instance.GetSuitPosStuff(pos);
        if (suitCost == null)
        {
            return;
        }
        SuitStepCost costData=UnitySingleton<DataManager>.Instance.GetSuitCost(suitCost.BaseIndex, stepLV);
        // The material IDs depend on the main player's occupation, while the counts depend on the
        // step level.
        SuitOccCost cost = suitCost.GetOccSuitStuff(UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation);
        if (costData == null || cost==null)
        {
            return;
        }
        if (costData.StuffCount1 > 0 && cost.StuffID1 > 0)
        {
            uint hasCount1 = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(cost.StuffID1);
            itemCost[0].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(cost.StuffID1), 0L, false);
            itemCost[0].SetNumShow(costData.StuffCount1, (int)hasCount1);
            if (hasCount1 < costData.StuffCount1)
            {
                NotEnoughStuffList.Add(cost.StuffID1);
            }
        }
        if (CurShowSuitType == 2)
        {
            if (costData.StuffCount2 > 0 && cost.StuffID2 > 0)
            {
                uint hasCount2 = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(cost.StuffID2);
                itemCost[1].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(cost.StuffID2), 0L, false);
                itemCost[1].SetNumShow(costData.StuffCount2, (int)hasCount2);
                if (hasCount2 < costData.StuffCount2)
                {
                    NotEnoughStuffList.Add(cost.StuffID2);
                }
            }
            if (costData.StuffCount3 > 0 && cost.StuffID3 > 0)
            {
                uint hasCount3 = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(cost.StuffID3);
                itemCost[2].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(cost.StuffID3), 0L, false);
                itemCost[2].SetNumShow(costData.StuffCount3, (int)hasCount3);
                if (hasCount3 < costData.StuffCount3)
                {
                    NotEnoughStuffList.Add(cost.StuffID3);
                }
            }
        }
    }
    List<int> NotEnoughStuffList = new List<int>();
    /// <summary>
    /// This sends nothing unless the current goods can be made and no material is short; otherwise
    /// it shows a tip for the first short material. The reply is expected back through ShowMakeEnd.
    /// </summary>
    public void TryMake()
    {
        if (!canMake)
        {
            return;
        }
        if (NotEnoughStuffList.Count > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(NotEnoughStuffList[0]);
            return;
        }
        MSGC2S_SUIT_RECAST req = new MSGC2S_SUIT_RECAST();
        req.nGoodID = CurShowEquipID;
        req.nType = (byte)CurShowSuitType;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(req));
    }

    UILabel labSuitName, labEquipName;
    UITable uTab;
    GameObject objSuccess;
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void ShowHelp()
    {
        UnitySingleton<UIManager>.Instance.ShowHelp(UnitySingleton<DataManager>.Instance.GetString(501758), 100242, NGUIText.Alignment.Left);
    }

    Item_Good itemCurEquip;
    Item_Good[] itemCost = new Item_Good[3];
    Item_SuitPro[] itemPro = new Item_SuitPro[3];

    /// <summary>
    /// WantShowGoods is handled before ShowMakeEnd, and both are cleared after use, so each request
    /// is acted on at most once.
    /// </summary>
    private void FixedUpdate()
    {
        if (WantShowGoods!=null)
        {
            ShowSuitDetail(WantShowGoods);
            WantShowGoods = null;
        }
        if (ShowMakeEnd>0)
        {
            if (CurShowEquipID==ShowMakeEnd)
            {
                // Clearing the ID gets past ShowSuitDetail's same-ID guard. The goods is then
                // fetched again from the player, because the recast changed its suit, and true
                // shows the success tip.
                CurShowEquipID = 0;
                makeEffect.Play();
                ShowSuitDetail( UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipmentByID(ShowMakeEnd),true);                
            }
            ShowMakeEnd = 0;
        }
    }
}
