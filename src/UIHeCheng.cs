using UnityEngine;
using System.Collections.Generic;

public class UIHeCheng : UIWindow
{
	/// <summary>
	/// Unused in the shown code; no count clamp is applied here.
	/// </summary>
	const int MAX_NUM = 999;

	bool canGold;
	//材料不足的物品
	int cannot_goods_index;

	Item_Good[] items = null;	//材料相关的 显示 合成出来的,玩家拥有的,所需的

	UILabel labOdd;				//成功率
	UILabel labCost2;			//花费
	UISprite sprCost2;
	
	GameObject objInfo;
	GameObject objNone;
	
	Transform ck1;
	Transform ck2;
	Transform ck3;
	UITable uiTab1;
	UITable uiTab2;
	
	Transform Tween;
	
	GameObject effect;
	bool bInit = false;
	
	static int goodsid;	//材料显示
	static int type;
	static int subtype;
	static List<int> type_list;
	static List<int> sub_list;
	static List<int> goods_list;

	GameObject obj_it;
	GameObject obj_sub;
	GameObject obj_goods;

	bool canHC = true;

	List<UIHC_Item_Type> item_type = new List<UIHC_Item_Type>();
	List<UIHC_Item_Type> item_subtype = new List<UIHC_Item_Type>();
	List<UIHC_Item_Goods> item_goods = new List<UIHC_Item_Goods>();

	MyCompose mycompose;

	/// <summary>
	/// Latching AND: once any material sets canHC false, later true calls cannot restore it.
	/// SetItems resets it to true before the loop.
	/// </summary>
	void SetCanHC(bool can)
	{
		if (canHC)
		{
			canHC = can;
		}
	}

	/// <summary>
	/// Idempotent; every event handler calls it first because events may fire before Awake has run
	/// on this instance.
	/// </summary>
	void InitComponent()
	{
		if (bInit) return;
		bInit = true;

		items = new Item_Good[6];
		items[0] = transform.FindChild("iMain").GetComponent<Item_Good>();
		items[1] = transform.FindChild("i1").GetComponent<Item_Good>();
		items[2] = transform.FindChild("i2").GetComponent<Item_Good>();
		items[3] = transform.FindChild("i3").GetComponent<Item_Good>();
		items[4] = transform.FindChild("i4").GetComponent<Item_Good>();
		items[5] = transform.FindChild("i5").GetComponent<Item_Good>();

		ck1 = transform.FindChild("BtnList/Tabel/ck");
		ck2 = transform.FindChild("PanelGoods/ck1");
		ck3 = transform.FindChild("PanelGoods/ck2");
		uiTab1 = transform.FindChild("BtnList/Tabel").GetComponent<UITable>();
		uiTab2 = transform.FindChild("PanelGoods/Tabel").GetComponent<UITable>();
		obj_it = transform.FindChild("BtnList/Tabel/btn1").gameObject;
		obj_sub = transform.FindChild("PanelGoods/b1").gameObject;
		obj_goods = transform.FindChild("PanelGoods/b2").gameObject;
		objInfo = transform.FindChild("info").gameObject;
		objNone = transform.FindChild("lab_None").gameObject;
		labOdd = transform.FindChild("lab0").GetComponent<UILabel>();
		labCost2 = transform.FindChild("info/lab2").GetComponent<UILabel>();
		sprCost2 = transform.FindChild("info/spr2").GetComponent<UISprite>();
		Tween = transform.FindChild("PanelGoods/Tween");

		effect = transform.FindChild("effect_hecheng").gameObject;

		InitEvent();
	}

	void Awake()
	{						
		InitComponent();
	}
	
	/// <summary>
	/// Registers handlers, then queues a refresh of all four levels so the window reflects the
	/// static selection left by Open or an earlier session.
	/// </summary>
	public void InitEvent()
	{
		UIEvent.InitEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateType, mUpdateType);
		UIEvent.InitEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateSubType, UpdateSubType);
		UIEvent.InitEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateGoodsList, UpdateGoodsList);
		UIEvent.InitEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateOneGoods, UpdateOneGoods);

		OnInit();
		UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateSubType);
		UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateGoodsList);
		UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateOneGoods);
	}

	public static void OnInit()
	{
		UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateType);
	}

	/// <summary>
	/// Selection state is static so Open can set it before the window exists. Changing the type
	/// always clears the subtype and goods selection.
	/// </summary>
	public static void SelectType(int _type)
	{
		if (type == _type) {
			return;
		}
		type = _type;
		UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateSubType);

		SelectSubType(0);
	}
	
	/// <summary>
	/// Selecting the already selected subtype toggles it closed (back to 0); re-selecting 0 is a
	/// no-op so the cascade to goods stops.
	/// </summary>
	public static void SelectSubType(int _subtype)
	{
		if (subtype == _subtype) {
			if (_subtype == 0) return;
			subtype = 0;
		}
		else {
			subtype = _subtype;
		}
		UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateGoodsList);

		SelectGoods(0);
	}

	/// <summary>
	/// Only fires the goods refresh on a real change; 0 means nothing selected.
	/// </summary>
	public static void SelectGoods(int _goodsid)
	{
		if (_goodsid == goodsid) {
			return;
		}
		goodsid = _goodsid;

		UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateOneGoods);
	}
	
	void mUpdateType()
	{
		InitComponent();
		// The type list is loaded once and cached in a static for the rest of the session.
		if (type_list == null) type_list = DataManager.GetComposeUIList();
		
		SetInstantiateInfo<UIHC_Item_Type>(obj_it, uiTab1.transform, type_list, item_type);

		uiTab1.Reposition();
	}

	void UpdateSubType()
	{
		InitComponent();
		if (type > 0) {
			sub_list = DataManager.GetComposeUISubList(type);
		}
		else {
			sub_list = null;
		}
		
		SetInstantiateInfo<UIHC_Item_Type>(obj_sub, uiTab2.transform, sub_list, item_subtype);

		uiTab2.Reposition();

		//sprite的位置
		SetSelectSprite(ck1, GetTran(item_type, type), type);
	}

	void UpdateGoodsList()
	{
		InitComponent();
		if (subtype > 0 && type > 0) {
			goods_list = DataManager.GetComposeGoodsList(type, subtype);
		}
		else{
			goods_list = null;
		}
		
		SetInstantiateInfo<UIHC_Item_Goods>(obj_goods, Tween, goods_list, item_goods);

		// Moves the goods panel under the chosen subtype button so it expands in place; subtype 0
		// plays the tween backwards to collapse it.
		Transform tran = GetTran(item_subtype, subtype);
		if (tran != null)
		{
			UIPlayTween tween = tran.GetComponent<UIPlayTween>();
			tween.resetOnPlay = true;
			if (subtype > 0)
			{
				Tween.parent = tran;
				Tween.localPosition = Vector3.zero;
				tween.Play(true);
			}
			else
			{
				tween.Play(false);
			}
		}
		Tween.gameObject.SetActive((subtype > 0));
		
		SetSelectSprite(ck2, tran, subtype);

		uiTab2.Reposition();
	}

	/// <summary>
	/// Reuses pooled item objects by index and only instantiates when the list outgrows the pool.
	/// Surplus items get value 0 rather than being destroyed, e.g. pool 5, list 3: items 3 and 4
	/// receive 0.
	/// </summary>
	void SetInstantiateInfo<T>(GameObject obj, Transform pa, List<int> list, List<T> items)
		where T:UIHC_Item_Base
	{
		int i = 0;
		int count = 0;
		if (list != null) {
			count = list.Count;
		}
		for (i=0; i<count; ++i) {
			if (i < items.Count) {
				T item = items[i];
				item.SetData(list[i], i);
			}
			else {
				T item = GameObject.Instantiate(obj).GetComponent<T>();
				items.Add(item);
				item.transform.parent = pa;
				item.transform.localScale = Vector3.one;
				item.SetData(list[i], i);
			}
		}
		for (; i<items.Count; ++i) {
			T item = items[i];
			item.SetData(0, i);
		}
	}

	void UpdateOneGoods()
	{
		InitComponent();
		
		// Reset to the empty state first; the branches below only turn parts back on.
		objNone.SetActive(goodsid == 0);
		objInfo.SetActive(false);
		labOdd.text = string.Empty;

		if (goodsid == 0) { //没选择物品
			for (int i=0; i<items.Length; ++i) {
				items[i].ShowEmpty("hecheng_jinyong");
			}
			canHC = false;
		}
		else {
			mycompose = DataManager.GetMyComposeByGoods(goodsid);
			if (mycompose != null) 
			{	//有这种物品
				// Normalises goodsid to the compose target, so a material id passed to Open
				// selects the recipe's product.
				goodsid = mycompose.targetgoodsindex;
				GoodsData gdata = UnitySingleton<GoodsManager>.Instance.GetGoods(mycompose.targetgoodsindex);

				//合成出来的装备图标
				items[0].SetData(gdata, 0, false);
				items[0].SetNumShow(1, true);
				labOdd.text = Helper.GetOddString(mycompose.successodds);

				//所需材料
				SetItems();

				// Set before SetOneCost, which clears it when currency 51 is short.
				canGold = true;
				SetOneCost(labCost2, sprCost2, mycompose.cost_type2, mycompose.cost_value2, 1, true);
				objInfo.SetActive(mycompose.cost_type2 != 0);
			}
			else {	//没有这种物品
				for (int i=0; i<items.Length; ++i) {
					items[i].ShowEmpty("hecheng_jinyong");
				}
			}
		}

		SetSelectSprite(ck3, GetTran(item_goods, goodsid), goodsid);
	}
	
	/// <summary>
	/// Red label when owned currency is below num * cost_value, e.g. num 1, cost 500, has 300 shows
	/// red 500. A non-positive cost hides both label and icon.
	/// </summary>
	void SetOneCost(UILabel lab, UISprite spr, int cost_type, int cost_value, int num, bool setmaxnum)
	{
		if (cost_value > 0) {
			int need = num * cost_value;
			uint has = GameCurrency.GetCurrency((EMoneyList)cost_type);
			if (has < need) {
				lab.text = MyColor.GetColor(need.ToString(), EMyColor.Red);
				if (cost_type == 51) {
					canGold = false;
				}
			}
			else {
				lab.text = need.ToString();
			}
			spr.spriteName = GameCurrency.GetCurrencyIcon(cost_type);
			spr.enabled = true;
		}
		else {
			lab.text = string.Empty;
			spr.enabled = false;
		}
	}

	/// <summary>
	/// Slot i shows material i-1; slot 0 is the product. cannot_goods_index keeps the last short
	/// material, used by SendHC to point the player to it.
	/// </summary>
	void SetItems()
	{
		canHC = true;
		cannot_goods_index = 0;

		uint has = 0;
		uint sameNum = 0;
		int need = 0;
		string goodsname = string.Empty;
		GoodsData good = null;
		for (int i=1; i<items.Length; ++i) //从1开始，因为0是合成出来的物品
		{
			if (i - 1 < mycompose.goods_materials.Count)
			{
				need = mycompose.goods_materials[i - 1].goodsnum;
				good = UnitySingleton<GoodsManager>.Instance.GetGoods(mycompose.goods_materials[i - 1].goodsindex);
				items[i].SetData(good, 0, false);
				
				has = 0;
				goodsname = mycompose.goods_materials[i - 1].goodsname;
				has = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(goodsname, out sameNum);
				if (has >= need) {
					items[i].SetNumString(has + "/" + need.ToString());
										
					SetCanHC(true);
				}
				else {
					items[i].SetNumString(MyColor.GetColor(has + "/" + need.ToString(), EMyColor.Red));
					items[i].SetIconColorGray(true);
										
					SetCanHC(false);
					
					cannot_goods_index = mycompose.goods_materials[i - 1].goodsindex;
				}
			}
			else {
				items[i].ShowEmpty("hecheng_jinyong");
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		UIEvent.DoEvent(UI_ID_NAME.UIHeCheng);
	}

	public void _OnClick(string _name)
	{
		switch (_name)
		{
			case "btnHelp":
				UnitySingleton<UIManager>.Instance.ShowHelp(90099, 100242, NGUIText.Alignment.Left);
				break;
			
			case "Btn_Close":
				Hide();
				break;
			
			case "btnHC":
				SendHC();
				break;
		}
	}
	
	void OnSendHC(MessageDisposType messageType, bool bCheck, EBtnType Event)
	{
		if (Event == EBtnType.OK) {
			SendHCTOServer();
		}
	}

	void SendHCTOServer()
	{
		// Toggling the effect off then on restarts its animation even if still active from a
		// previous compose.
		if (effect != null && mycompose != null)
		{
			effect.SetActive(false);
			effect.SetActive(true);
			
			//开始合成的动画 声音。
			UnitySingleton<SoundManager>.Instance.PlaySoundForce(2037, false);
			
			MSGC2S_GOODSFREECOMPOSE msg = new MSGC2S_GOODSFREECOMPOSE();
			
			msg.listid = (uint)mycompose.listid;
			// Always composes exactly one item per request.
			msg.targetnum = 1;
			UnitySingleton<NetManager>.Instance.SendMsg(msg);
		}
	}

	/// <summary>
	/// Currency 52 with a cost asks for confirmation first and sends only on OK; with zero cost it
	/// goes on as any other recipe.
	/// </summary>
	void SendHC()
	{
		if (goodsid != 0 && canHC)
		{
			mycompose = DataManager.GetMyComposeByGoods(goodsid);
			
			//是否有钱 2015/5/22
			if (mycompose != null)
			{
				if (mycompose.cost_type2 == 52)
				{
					if (mycompose.cost_value2 != 0)
					{
						UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, string.Format(UnitySingleton<DataManager>.Instance.GetString(160050), GameCurrency.GetCurrencyName(mycompose.cost_type2), mycompose.cost_value2), MessageDisposType.NULL, OnSendHC);
						return;
					}
				}
			}
			
			// canGold comes from the last UpdateOneGoods, not recomputed here.
			if (!canGold)
			{	//跳转到充值页面
				UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(51), 0);
			}
			else
			{
				SendHCTOServer();
			}
		}
		else if(goodsid != 0)
		{	//材料不足
			if(cannot_goods_index > 0)
			{	//不足的材料类型
				UnitySingleton<UIManager>.Instance.ShowNoGoodTip(cannot_goods_index, 0);
			}
			else
			{
				UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(160108));
			}
		}
		else
		{	//没选择要合成的物品
			UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(160046));
		}
	}

	public void _OnClickType(UIHC_Item_Base item)
	{
		SelectType(item.value);
	}
	public void _OnClickSubType(UIHC_Item_Base item)
	{
		SelectSubType(item.value);
	}
	public void _OnClickGoods(UIHC_Item_Base item)
	{
		SelectGoods(item.value);
	}

	/// <summary>
	/// Parents the highlight under the selected entry; value 0 keeps it parented but hidden.
	/// </summary>
	void SetSelectSprite(Transform spr, Transform pa, int value)
	{
		if (spr != null && pa != null)
		{
			spr.parent = pa;
			spr.localPosition = Vector3.zero;
			spr.localScale = Vector3.one;
			spr.gameObject.SetActive((value > 0));
		}
		else if (spr != null)
		{
			spr.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns the first pooled item with the value, or null when none matches.
	/// </summary>
	Transform GetTran<T>(List<T> list, int value)
		where T:UIHC_Item_Base
	{
		for(int i=0; i<list.Count; ++i) {
			if (list[i].value == value) {
				var item = list[i];
				return item.transform;
			}
		}
		return null;
	}

	/// <summary>
	/// Drops queued events for this window so handlers do not run while hidden.
	/// </summary>
	public override void Hide()
	{
		UIEvent.ClearEvent(UI_ID_NAME.UIHeCheng);

		base.Hide();
	}

	internal static void SetGoWayInfo(GoWayInfo gwInfo)
	{
		SetOpenData(gwInfo.SpecialType);
	}

	/// <summary>
	/// Fills the static selection before the window opens; an id without a compose entry leaves
	/// type and subtype unchanged.
	/// </summary>
	static void SetOpenData(int _goodindex)
	{
		int index = _goodindex;
		MyCompose conf = DataManager.GetMyComposeByGoods(index);
		if (conf != null){
			type = conf.UIType;
			subtype = conf.UISubType;
		}
		goodsid = index;
	}
	
	public static void Open(int _goodindex)
	{	
		//合成物品
		SetOpenData(_goodindex);

		UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIHeCheng);
	}
}
