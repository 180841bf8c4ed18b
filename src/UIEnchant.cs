using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Enchant tab: the player drops a scheme and a piece of gear into two slots, sees gold, gem cost
/// and success chance, and may tick the senior check to spend gems for better odds.
/// </summary>
public class UIEnchant : MonoBehaviour
{
    private List<Goods> showGoods = new List<Goods>();

    private List<GameObject> showList = new List<GameObject>();

    /// <summary>
    /// Keyed by list-row name ("Item_Scheme" + goods ID), so GoodsChecked can find the row to tick
    /// from the name a click reports.
    /// </summary>
    private Dictionary<string, GameObject> checkedScheme = new Dictionary<string, GameObject>();
    bool bInit;

    private UIEquipment uiEquipment; //属性界面
    private UILabel labGold; //消耗金币
    private UILabel labGem;  //消耗精铁
    private UILabel labPercent;  //成功几率
    private UILabel labSchemeName;  //图纸名称
    private UILabel labLv; //图纸等级
    private UILabel labEquipName; //装备名称

    private UIPanel panelList;
    private UISprite btnSpr;
    private UIGrid grid;

    private Item_Good  goodsScheme; //附魔图纸
    private Item_Good goodsEquip; //被附魔装备

    private GameObject item_scheme;
    private GameObject objScheme; //图纸列
    private GameObject btnNoGoodsTip;
    private Item_EnchantAdd addon1;
    private Item_EnchantAdd addon2;
    private Item_EnchantAdd addon3;
    private GameObject btnDel; //图纸删除
    private GameObject btnDel1; //装备删除

    private GameObject labTip; //放进附魔图纸的文字提示
    private GameObject labTip1;
    private GameObject labTip2;
    private GameObject JiaHao; //加号
    private GameObject JianTou; //箭头
    private GameObject bg1;
    private GameObject bg2;
    private ParticleSystem effect; //特效
    private string EnchantKey = "EnchantKey";
    private UIToggle check;

    private Goods goods_scheme; //图纸
    GoodsData gd_scheme;
    private Goods goods_Equip; //装备

    public int schemeType = 0; //图纸类型

    private float goldPercent; //金钱几率
    private float gemPercent;  //精铁几率
    private int useGold; //消耗金币
    private int useCoupon; //消耗精铁
    bool canEnchant;  //是否可以附魔

    /// <summary>
    /// Runs once; Show calls it every time, so the child lookups happen only on the first Show.
    /// </summary>
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
       
        labGold = this.transform.FindChild("Function/Lab_Gold").GetComponent<UILabel>();
        labGem = this.transform.FindChild("Function/Lab_Gem").GetComponent<UILabel>();
        labPercent = this.transform.FindChild("Function/Lab_Percent").GetComponent<UILabel>();
       
        labSchemeName = this.transform.FindChild("Function/Lab_GoodsName").GetComponent<UILabel>();
        labLv = this.transform.FindChild("Function/Lab_Lvl").GetComponent<UILabel>();
        labEquipName = this.transform.FindChild("Function/Lab_EquipName").GetComponent<UILabel>();
        btnSpr = this.transform.FindChild("Btn_Enchant/Background").GetComponent<UISprite>();

        goodsScheme = this.transform.FindChild("Item_Goods").GetComponent<Item_Good>();
        goodsEquip = this.transform.FindChild("Item_Equipment").GetComponent<Item_Good>();

        item_scheme = this.transform.FindChild("SchemeGoods/Panel/Item_Scheme").gameObject;
        btnNoGoodsTip = this.transform.FindChild("SchemeGoods/Panel/Btn_NoGoodsTip").gameObject;

        addon1 = this.transform.FindChild("Addon1").GetComponent<Item_EnchantAdd>();
        addon2 = this.transform.FindChild("Addon2").GetComponent<Item_EnchantAdd>();
        addon3 = this.transform.FindChild("Addon3").GetComponent<Item_EnchantAdd>();

        btnDel = this.transform.FindChild("Btn_delet").gameObject;
        btnDel1 = this.transform.FindChild("Btn_delet1").gameObject;

        labTip = this.transform.FindChild("Frame/_LabelTip").gameObject;
        labTip1 = this.transform.FindChild("Frame/_LabelPut").gameObject;
        labTip2 = this.transform.FindChild("Frame/_LabelPut1").gameObject;
        JiaHao = this.transform.FindChild("Frame/jiahao").gameObject;
        JianTou = this.transform.FindChild("Frame/jiantou").gameObject;
        objScheme = this.transform.FindChild("SchemeGoods").gameObject;
        bg1 = this.transform.FindChild("Frame/shuxing_bg1").gameObject;
        bg2 = this.transform.FindChild("Frame/shuxing_bg2").gameObject;

        effect = this.transform.FindChild("Enchant_effect").GetComponent<ParticleSystem>();
        check = this.transform.FindChild("Check").GetComponent<UIToggle>();
        panelList = this.transform.FindChild("SchemeGoods/Panel").GetComponent<UIPanel>();
        grid = this.transform.FindChild("SchemeGoods/Panel/Grid").GetComponent<UIGrid>();
    }

    public void Show()
    {
        Init();
        this.gameObject.SetActive(true);
        InitData();
        ShowSchemeList();

    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Resets both slots, the labels and the senior check to the empty state. goods_scheme and
    /// gd_scheme are left as they were.
    /// </summary>
    private void InitData()
    {       
        btnDel.SetActive(false);
        btnDel1.SetActive(false);

        goodsScheme.ShowEmpty();  
        goodsEquip.gameObject.SetActive(false);

        JianTou.SetActive(false);
        JiaHao.SetActive(true);
        labTip2.SetActive(false);
        labTip1.SetActive(true);
        labTip.SetActive(true);
        bg1.SetActive(false);
        bg2.SetActive(false);
        addon1.Hide();
        addon2.Hide();
        addon3.Hide();

        labEquipName.text = string.Empty;
      
        labSchemeName.text = string.Empty;
       
        labLv.text = string.Empty;
       
        labGold.text = "0";
        
        labPercent.text = "0%";

        labGem.text = "0";

        check.value=false;
        schemeType=0;//类型设置为0

        canEnchant=false;

        this.goods_Equip=null;
       
    }

    void GetSchemeList()
    {
        showGoods.Clear();
        // Keeps schemes the player can use now: matching occupation, level at least LevelLimit,
        // and SchemeType not 0.
        for (int i = 0; i < UnitySingleton<PlayerManager>.Instance.MainPlayer.PackegGoods.Count; i++)
        {
            string orgName = UnitySingleton<PlayerManager>.Instance.MainPlayer.PackegGoods[i].OrgName;
            GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(orgName);
            if (data != null && data.SchemeType != 0 && data.OccLimit == UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation && UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel >= data.LevelLimit)
            {
                // With gear already placed, only schemes whose SchemeType equals that gear's
                // EquipType are listed.
                if (goods_Equip != null)
                {
                    GoodsData equipData = UnitySingleton<GoodsManager>.Instance.GetGoods(goods_Equip.OrgName);
                    if (equipData.EquipType != data.SchemeType)
                        continue;
                }                
                showGoods.Add(UnitySingleton<PlayerManager>.Instance.MainPlayer.PackegGoods[i]);
            }
        }

        showGoods.Sort(Compare);
    }

    /// <summary>
    /// Rings first, then other types by ascending EquipType; within one type, higher Quality first,
    /// then higher LevelLimit; equal ones give 0.
    /// </summary>
    int Compare(Goods a, Goods b)
    {
        GoodsData dataA = UnitySingleton<GoodsManager>.Instance.GetGoods(a.OrgName);
        GoodsData dataB = UnitySingleton<GoodsManager>.Instance.GetGoods(b.OrgName);

        if (dataA.EquipType != dataB.EquipType)
        {
            if (dataA.EquipType == (int)EQUIP_TYPE.EQUIP_RING && dataB.EquipType != (int)EQUIP_TYPE.EQUIP_RING)//戒指-1
                return -1;
            if (dataA.EquipType != (int)EQUIP_TYPE.EQUIP_RING && dataB.EquipType == (int)EQUIP_TYPE.EQUIP_RING)//戒指1
                return 1;
            if (dataA.EquipType != (int)EQUIP_TYPE.EQUIP_RING && dataB.EquipType != (int)EQUIP_TYPE.EQUIP_RING && dataA.EquipType < dataB.EquipType)//如果两个都不是戒指比较一般部分-1
                return -1;
        }
        else if (dataA.EquipType == dataB.EquipType)
        {
            if (dataA.Quality > dataB.Quality)
                return -1;
            if (dataA.Quality == dataB.Quality)
            {
                if (dataA.LevelLimit > dataB.LevelLimit)
                    return -1;
                if (dataA.LevelLimit == dataB.LevelLimit)
                    return 0;
            }
        }

     
        // For two non-ring types where A's EquipType is greater, the result is 1, so A sorts after
        // B.
        return 1;
    }

    public void ShowSchemeList()
    {
        SetSchemeListShow(true);     
        GetSchemeList();
        checkedScheme.Clear();
        btnNoGoodsTip.SetActive(showGoods.Count == 0);
        // Rows are pooled: every old row is hidden and only the first showGoods.Count rows are
        // reused, with new ones cloned only when the pool runs short.
        for (int i = 0; i < showList.Count; i++)
        {
            showList[i].SetActive(false);
        }

        for (int i = 0; i < showGoods.Count; i++)
        {
            if (showList.Count < i + 1)
            {
                GameObject go = Instantiate(item_scheme) as GameObject;
                go.transform.parent = grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                showList.Add(go);
            }
            // The row name carries the goods ID; _OnClick parses it back out, so this prefix must
            // match the one there.
            showList[i].name = "Item_Scheme" + showGoods[i].ID;
            showList[i].transform.FindChild("Labe_Name").GetComponent<UILabel>().text = showGoods[i].DisName;
            showList[i].transform.FindChild("Item_Goods").GetComponent<Item_Good>().SetData(showGoods[i]);

            showList[i].SetActive(true);

            // checkedScheme was cleared above, so the else branch runs only if two goods share an
            // ID.
            if (!checkedScheme.ContainsKey(showList[i].name))
            {
                checkedScheme.Add(showList[i].name, showList[i]);
            }
            else
            {
                checkedScheme[showList[i].name] = showList[i];
            }
        }
        grid.repositionNow = true;

        // Scrolls the clipped list back to its start after a refill.
        panelList.transform.localPosition = new Vector3(490, 0, 0);
        panelList.clipOffset = Vector2.zero;
    }

    public void GoodsChecked(string name)
    {
        ClearChecked();
        if (checkedScheme.ContainsKey(name))
            checkedScheme[name].transform.GetComponent<UIToggle>().Set(true);
    }

    public void ClearChecked()
    {
        for (int i = 0; i < showList.Count; i++)
        {
            showList[i].transform.GetComponent<UIToggle>().Set(false);
        }
    }

    /// <summary>
    /// The scheme list and the equipment list share screen space in UIEquipment, so showing one
    /// hides the other.
    /// </summary>
    public void SetSchemeListShow(bool bShow)
    {
        if(UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIEquipment) != null)
            UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIEquipment).GetComponent<UIEquipment>().ShowEquip(!bShow);       
        objScheme.SetActive(bShow);
    }

    //放附魔材料进去
    private void PutScheme(uint id)
    {
        Goods goods = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetGoods(id);
        if (goods == null)
            return;
        GoodsData goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(goods.OrgName);
        if (goodsData == null)
            return;     
        goods_scheme = goods;
        gd_scheme = goodsData;
        // schemeType comes from the scheme's data; InitData sets it back to 0.
        schemeType = goodsData.SchemeType;

        goodsScheme.SetData(goods);
        labSchemeName.text = goodsData.GetName(true);    
        labLv.text = goodsData.LevelLimit.ToString();      
        labTip2.gameObject.SetActive(goods_Equip == null);
        labTip1.gameObject.SetActive(false);
        labTip.gameObject.SetActive(false);
        btnDel.SetActive(true);
        bg1.SetActive(true);
        bg2.SetActive(true);
        // goods_Equip may still be null here when the scheme is placed first.
        addon1.ShowData(goods_Equip);
        addon2.ShowData(goods);
        addon3.Hide();     
        
       SetSchemeListShow(false);
       
       // SetGold reads gd_scheme, so it must come after gd_scheme is assigned above.
       SetGold();
    }
   
    /// <summary>
    /// If no gear is placed, this falls back to a full reset. Otherwise it empties only the scheme
    /// slot and relists schemes, now filtered by the gear's EquipType.
    /// </summary>
    private void ClearScheme()
    {       
        if (goods_Equip == null)
        {
            InitData();
            goods_scheme = null;
            gd_scheme = null;
            ShowSchemeList();
            return;
        }

        ShowSchemeList();
        goodsScheme.ShowEmpty();
        goods_scheme = null;
        gd_scheme = null;
        labSchemeName.text = string.Empty;
        labLv.text =string.Empty;
        labGold.text = "0";
        labPercent.text = "0%";
        labGem.text = "0";
        labTip2.gameObject.SetActive(false);
        btnDel.SetActive(false);
        bg2.SetActive(false);
        addon2.Hide();
       
    }
    
       
    //放进装备
    public void PutEquip(uint id)
    {
        // The lookup goes by player-goods index cast from id, unlike PutScheme, which looks up by
        // goods ID.
        Goods goods = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerGoods((int)id);
        if (goods == null)
            return;
        GoodsData goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(goods.OrgName);
        if (goodsData == null)
            return;       
        goods_Equip = goods;
        goodsEquip.SetData(goods);
        labEquipName.text = goodsData.GetName(true);
        JiaHao.SetActive(false);
        bg1.SetActive(true);
        btnDel1.SetActive(true);
        labTip2.gameObject.SetActive(false);
        addon1.ShowData(goods);
        // UseGem returns at once while no scheme is placed.
        UseGem();
    }

    //清除装备
    private void OutEquip()
    {
        if (goods_scheme == null)
        {
            InitData();        
            ShowSchemeList();
            return;
        }

        btnDel1.SetActive(false);
        goodsEquip.ShowEmpty();
        labEquipName.text = string.Empty;
        goods_Equip = null;
        JiaHao.SetActive(true);
        bg1.SetActive(false);
        labTip2.gameObject.SetActive(true);
        addon1.Hide();
        addon3.Hide();
        UseGem();
    }


    //请求附魔，返回结果
    public void EnchantResult(int type)
    {     
        effect.Play(true);
        StartCoroutine(ShowResult(type));      
    }

    /// <summary>
    /// The one-second wait lets the particle effect play before the slots clear; goods_Equip stays
    /// placed so addon3 can show its new state.
    /// </summary>
    System.Collections.IEnumerator ShowResult(int type)
    {
        yield return new WaitForSeconds(1);
        ClearScheme();
        goldPercent = 0;
        gemPercent = 0;
        bg1.SetActive(false);
        bg2.SetActive(false);
        addon1.Hide();
        addon2.Hide();      
        addon3.ShowData(goods_Equip);
        // type 1 shows text 150346; any other value shows 150353.
        addon3.ShowTip(type == 1 ? 150346 : 150353);
        if (type == 1)
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(150346));
    }
   
    //显示所需消耗金币和几率及精铁
    void SetGold()
    {
        EnchantLevel levelTable = UnitySingleton<DataManager>.Instance.GetEnchantLv(gd_scheme.LevelLimit);
        goldPercent = levelTable.GoldProp * UnitySingleton<DataManager>.Instance.GetEnchantRatio(gd_scheme.Quality, 2);
        gemPercent = levelTable.GemProp * UnitySingleton<DataManager>.Instance.GetEnchantRatio(gd_scheme.Quality, 2);
        useGold = (int)(UnitySingleton<DataManager>.Instance.GetEnchantRatio(gd_scheme.Quality, 1) * levelTable.BaseGold);
        useCoupon = levelTable.BaseGem;
        int num = 0;       
        num = check.value ? useCoupon : 0;
        labGem.text = num.ToString();
        // Gold is shown green when the player has enough and red otherwise.
        labGold.text = (long)(ulong)GameCurrency.Gold >= useGold ? useGold.ToString().GetColor(EMyColor.Green) : useGold.ToString().GetColor(EMyColor.Red);
        UseGem();
    }
    
    //显示使用精铁后几率,消耗精铁
    public void UseGem()
    {      
        if (gd_scheme == null)
            return;
        float percent = 0;
        int num=0;
        percent = goldPercent;
        if (check.value)
            percent += gemPercent;//普通几率加高级几率
        percent = percent > 100 ? 100 : percent;//最多为100%
        labPercent.text = percent + "%";
        num = check.value ? useCoupon : 0;
        labGem.text = num.ToString();       
    }

    void CanEnchant()
    {
    }

    /// <summary>
    /// Confirms the cost through TryGoodTip, which is handed SendMsg as a callback.
    /// </summary>
    public void SendMsg_()
    {
         UnitySingleton<UIManager>.Instance.TryGoodTip(useGold, 0, 160104, KeyType.Enchant, new VoidHandler(SendMsg), check.value ? useCoupon : 0);
    }

    /// <summary>
    /// Assumes both slots are filled; the Btn_Enchant branch checks this before any send.
    /// </summary>
    public void SendMsg()
    {       
        MSGC2S_ENCHANT_OPT send = new MSGC2S_ENCHANT_OPT();
        send.nSchemeID = goods_scheme.ID;
        send.nEquipID = goods_Equip.ID;       
        send.nIsSenior = check.value ? (byte)1 : (byte)0;        
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(send)); 
    }

    public void OnEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (messageType == MessageDisposType.Enchant)
        {
            if (Event == EBtnType.OK)
            {
                if (bCheck)
                {
                   // Ticking "don't ask again" stores 1, which skips the warning on later
                   // enchants.
                   LocalSetting.SetOnlineSetting(EnchantKey, 1);
                }
                SendMsg_();
            }
        }
    }
    public void _OnClick(string name)
    {
        if(name.StartsWith("Item_Scheme"))   //选中一个图纸
        {
            int id = int.Parse(name.Replace("Item_Scheme", string.Empty));
            PutScheme((uint)id);
            GoodsChecked(name);
        }
        else
        {
            switch(name)
            {
                case "Btn_Enchant":

                     int num = 0;                    
                     num = check.value ? useCoupon : 0;
                     if (goods_scheme == null)
                         UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(150492));
		            else if (goods_Equip == null)               
                         UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(150493));
                      else
                      {
                          // The warning shows only if the gear already has enchant lines and the
                          // setting is still below 0, meaning it was never suppressed.
                          if (DataManager.Instance.GetEnchantStringList(goods_Equip, false, 0).Count > 0 && LocalSetting.GetOnlineSetting(EnchantKey) < 0)
                          {
                              UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.TipCanel, 150544, MessageDisposType.Enchant, OnEvent);
                              return;
                          }
						SendMsg_();
                      }
                    break;
                case "Btn_delet":
                    ClearScheme();
                    break;
                case "Btn_delet1":
                    OutEquip();
                    break;                
                case "Btn_NoGoodsTip":
                    UnitySingleton<UIManager>.Instance.ShowNoGoodTip(OtherSetting.DrawingIndex);
                    break;                
            }
        }
    }
}
