using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Main mount window: level, stage and experience, stat preview for the next level, and single,
/// automatic or premium-currency level-up.
/// </summary>
public class UIRideSystem : UIWindow
{
	private const string Key_NoTipRide = "KEY_NoTipUpRide";

	private const float AutoTime = 0.05f;

	/// <summary>
	/// Sub-view to open on Show (1 opens the soul list); it is reset afterward so it applies once.
	/// </summary>
	public static int sub_type_id;

	/// <summary>
	/// Set from outside, for example after a level-up reply, to redraw on the next FixedUpdate and
	/// release the next auto step.
	/// </summary>
	public static bool refreshData;

	public static bool showEffect;

	private UILabel LabName;

	private UILabel labLv;

	private UILabel labstage;

	private UILabel labExp;

	private UILabel labNextStageTip;

	private UILabel labCostNum;

	private UIProgressBar sliExp;

	private GameObject objRed;

	private Item_Good itemCost;

	private UIRideJP rideJP;

	private ParticleSystem upEffect;

	private UIRideFashion rideFashion;

	private bool binit;

	public static bool HaveRedTip;

	private int UpStuffID;

	/// <summary>
	/// 0 means the mount can level up, 1 means it is at max level, and 2 means there are not enough
	/// materials.
	/// </summary>
	private int ErrorType;

	private GameObject objModel;

	private Transform tranModel;

	private string curRideModleName = string.Empty;

	private int curshowModleRank;

	private float fScale = 1f;

	private float posY;

	private Item_RideProInfo[] itemPro = new Item_RideProInfo[4];

	/// <summary>
	/// The auto loop sends one request, waits for refreshData, then waits AutoTime before sending
	/// again.
	/// </summary>
	private bool bAutoUpRide;

	private bool TimeGo;

	private float AutoUseTime = 0.2f;

	private GameObject btnAuto;

	private GameObject btnStop;

	public override void Show()
	{
		base.Show();
		InitComponent();
		ShowRideData();
		SetAuto(false);
		switch (sub_type_id)
		{
		case 1:
			ShowRideJP();
			break;
		}
		sub_type_id = 0;
	}

	/// <summary>
	/// Shows the red dot only when the feature is unlocked, the level is not max, and enough
	/// materials are owned.
	/// </summary>
	public static void CheckRed()
	{
		HaveRedTip = false;
		if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(24, false))
		{
			return;
		}
		uint myRideLevel = UnitySingleton<PlayerManager>.Instance.MainPlayer.myRideLevel;
		RideLevelInfo rideLevelInfo = UnitySingleton<DataManager>.Instance.GetRideLevelInfo(myRideLevel);
		if (rideLevelInfo == null)
		{
			return;
		}
		if (rideLevelInfo.MaxPoint > 0)
		{
			uint sameGoodsNum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(rideLevelInfo.Stuffid);
			if (sameGoodsNum < rideLevelInfo.StuffCount)
			{
				return;
			}
			HaveRedTip = true;
		}
	}

	private void InitComponent()
	{
		if (!binit)
		{
			binit = true;
			LabName = base.transform.FindChild("Label_Name").GetComponent<UILabel>();
			labLv = base.transform.FindChild("Label_LV").GetComponent<UILabel>();
			labstage = base.transform.FindChild("Label_Stage").GetComponent<UILabel>();
			labExp = base.transform.FindChild("LabUpExp").GetComponent<UILabel>();
			labNextStageTip = base.transform.FindChild("Label_ExpTip").GetComponent<UILabel>();
			sliExp = base.transform.FindChild("sliExp").GetComponent<UIProgressBar>();
			itemCost = base.transform.FindChild("RideUp/ItemCost").GetComponent<Item_Good>();
			for (int i = 0; i < 4; i++)
			{
				itemPro[i] = base.transform.FindChild("RideUp/Pro/Item_RideUp" + (i + 1)).GetComponent<Item_RideProInfo>();
			}
			tranModel = base.transform.FindChild("ModelPos/MPos");
			labCostNum = base.transform.FindChild("RideUp/Label_CostNum").GetComponent<UILabel>();
			rideJP = base.transform.FindChild("UIRideJP").GetComponent<UIRideJP>();
			rideFashion = base.transform.FindChild("UIRideFashion").GetComponent<UIRideFashion>();
			objRed = base.transform.FindChild("ObjRed").gameObject;
			btnAuto = base.transform.FindChild("RideUp/Btn_AutoRide").gameObject;
			btnStop = base.transform.FindChild("RideUp/Btn_StopAuto").gameObject;
			upEffect = base.transform.FindChild("shengjie_effect").GetComponent<ParticleSystem>();
		}
	}

	public void ShowRideData()
	{
		uint myRideLevel = UnitySingleton<PlayerManager>.Instance.MainPlayer.myRideLevel;
		uint myRideExp = UnitySingleton<PlayerManager>.Instance.MainPlayer.myRideExp;
		RideLevelInfo rideLevelInfo = UnitySingleton<DataManager>.Instance.GetRideLevelInfo(myRideLevel);
		if (rideLevelInfo == null)
		{
			return;
		}
		LabName.text = UnitySingleton<DataManager>.Instance.GetString(rideLevelInfo.NameIndex);
		labLv.text = "LV." + rideLevelInfo.SLevel.ToString();
		labstage.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(101422), rideLevelInfo.Rank);
		ShowMyRideModel(rideLevelInfo.Rank);
		if (rideLevelInfo.MaxPoint > 0)
		{
			ErrorType = 0;
			// Fill ratio, for example 30 exp with MaxPoint 120 gives 0.25.
			sliExp.value = 1f * (float)myRideExp / rideLevelInfo.MaxPoint;
			itemCost.Init(GoodsPosType.OtherDefault, true);
			itemCost.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(rideLevelInfo.Stuffid), 0L, false);
			uint sameGoodsNum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(rideLevelInfo.Stuffid);
			labCostNum.text = sameGoodsNum + "/" + rideLevelInfo.StuffCount;
			labExp.text = myRideExp + "/" + rideLevelInfo.MaxPoint;
			labNextStageTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501401), rideLevelInfo.UpRankLv);
			UpStuffID = rideLevelInfo.Stuffid;
			if (sameGoodsNum < rideLevelInfo.StuffCount)
			{
				ErrorType = 2;
			}
			labCostNum.color = ((ErrorType != 2) ? Color.white : Color.red);
		}
		else
		{
			labCostNum.text = string.Empty;
			sliExp.value = 0f;
			labExp.text = "MAX";
			labNextStageTip.text = string.Empty;
			ErrorType = 1;
			itemCost.ShowEmpty();
		}
		objRed.SetActive(ErrorType == 0);
		List<global::PropertyBase> myRideProperty = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyRideProperty();
		// A missing next level leaves the stat extra values blank.
		RideLevelInfo rideLevelInfo2 = UnitySingleton<DataManager>.Instance.GetRideLevelInfo(myRideLevel + 1);
		ShowMyRidePropertyInfo(myRideProperty, rideLevelInfo, rideLevelInfo2);
	}

	private void ShowMyRidePropertyInfo(List<global::PropertyBase> proCurList, RideLevelInfo rliCur, RideLevelInfo rliNext)
	{
		for (int i = 0; i < 4; i++)
		{
			if (i < proCurList.Count)
			{
				int num = proCurList[i].Type;
				if (rliCur == null || rliNext == null)
				{
					itemPro[i].SetData(num, proCurList[i].Value);
				}
				else
				{
					itemPro[i].SetData(num, proCurList[i].Value, rliNext.getProValueByIndex(num) - rliCur.getProValueByIndex(num));
				}
			}
			else
			{
				itemPro[i].Hide();
			}
		}
	}

	private void ShowMyRideModel(int showR)
	{
		// Reloads only when the rank changes, so repeated refreshes keep the same model instance.
		if (curshowModleRank != showR)
		{
			RideIllsionInfo rideModelInfo = UnitySingleton<DataManager>.Instance.GetRideModelInfo((uint)showR);
			if (rideModelInfo != null)
			{
				ClearModel();
				curshowModleRank = showR;
				curRideModleName = UnitySingleton<DataManager>.Instance.GetModelName(rideModelInfo.ModelID);
				fScale = rideModelInfo.ModelScale;
				posY = rideModelInfo.ModelPosY;
				UnitySingleton<PoolManager>.Instance.TryGetPoolObjct(curRideModleName, AssetType.Model, OnModelLoadEnd);
			}
		}
	}

	public void CloseRideIllsuion()
	{
		rideFashion.Hide();
		tranModel.gameObject.SetActive(true);
	}

	public void CloseRideJP()
	{
		rideJP.Hide();
		tranModel.gameObject.SetActive(true);
	}

	public void ShowRideJP()
	{
		rideJP.Show(1);
		tranModel.gameObject.SetActive(false);
	}

	public void ShowRideIllsuion()
	{
		rideFashion.Show();
		tranModel.gameObject.SetActive(false);
	}

	public void TryAutoUp()
	{
		switch (ErrorType)
		{
		case 0:
			_MyAutoUp();
			break;
		case 1:
			UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501412));
			break;
		case 2:
		{
			// Without materials, the gem price is used; a price of zero means the material cannot
			// be bought with gems.
			uint noGoodPrice = UnitySingleton<DataManager>.Instance.GetNoGoodPrice(UpStuffID);
			if (noGoodPrice > 0)
			{
				if (GameCurrency.Gem >= noGoodPrice)
				{
					// Skips the confirmation once the player has ticked the do-not-ask option.
					if (LocalSetting.GetOnlineSetting("KEY_NoTipUpRide") == 1)
					{
						_SendGemUp();
					}
					else
					{
						UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.TipCanel, string.Format(UnitySingleton<DataManager>.Instance.GetString(501424), noGoodPrice), MessageDisposType.RideUpByGem, OnMessageEvent);
					}
				}
				else
				{
					UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52));
				}
			}
			else
			{
				UnitySingleton<UIManager>.Instance.ShowNoGoodTip(UpStuffID);
			}
			break;
		}
		}
	}

	private void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
	{
		if (messageType == MessageDisposType.RideUpByGem && Event == EBtnType.OK)
		{
			if (bCheck)
			{
				LocalSetting.SetOnlineSetting("KEY_NoTipUpRide", 1);
			}
			_SendGemUp();
		}
	}

	private void _SendGemUp()
	{
		UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_RIDES_AUTOMATIC_LEVELUP>();
	}

	private void _MyAutoUp()
	{
		SetAuto(true);
		TryToUp();
	}

	public void StopAuto()
	{
		SetAuto(false);
	}

	public void TryToUp()
	{
		// Waits for the next server refresh before the auto timer can fire again.
		TimeGo = false;
		// The auto loop stops on the first error without showing a tip.
		if (bAutoUpRide && ErrorType != 0)
		{
			SetAuto(false);
			return;
		}
		switch (ErrorType)
		{
		case 0:
			UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_RIDES_LEVELUP>();
			break;
		case 1:
			UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501412));
			SetAuto(false);
			break;
		case 2:
			UnitySingleton<UIManager>.Instance.ShowNoGoodTip(UpStuffID);
			SetAuto(false);
			break;
		}
	}

	public void OnModelLoadEnd(global::Pool modelPool)
	{
		if (modelPool == null)
		{
			if (LOG.LogError)
			{
				Debug.LogError("创建模型错误：" + curRideModleName);
			}
		}
		else if (this == null)
		{
			// Guards against the window being destroyed before the async load finished.
			return;
		}
		else if (curRideModleName != modelPool.name)
		{
			if (LOG.LogError)
			{
				Debug.LogError("当前显示的模型过时了");
			}
		}
		else
		{
			objModel = modelPool.GetObject();
			SetModel();
		}
	}

	private void ClearModel()
	{
		curshowModleRank = 0;
		if (objModel != null)
		{
			// With no pool name, the object cannot be returned to the pool, so it is destroyed.
			if (string.IsNullOrEmpty(curRideModleName))
			{
				UnityEngine.Object.DestroyObject(objModel);
			}
			else
			{
				UnitySingleton<PoolManager>.Instance.BackPool(curRideModleName, objModel);
			}
			objModel = null;
		}
	}

	private void SetModel()
	{
		objModel.gameObject.SetActive(true);
		objModel.transform.parent = tranModel;
		objModel.transform.localPosition = new Vector3(0f, posY, 0f);
		objModel.transform.localScale = Vector3.one * fScale;
		tranModel.transform.localRotation = Quaternion.Euler(0f, 135f, 0f);
		objModel.transform.localRotation = Quaternion.identity;
		SZUIRenderQueueToWidget sZUIRenderQueueToWidget = objModel.AddComponent<SZUIRenderQueueToWidget>();
		sZUIRenderQueueToWidget.renderoffset = 8;
		sZUIRenderQueueToWidget.CHangeWIthNew();
		Helper.TryGetComponent<UIAnimator>(objModel);
	}

	public void SetAuto(bool bAuto)
	{
		btnAuto.SetActive(!bAuto);
		btnStop.SetActive(bAuto);
		bAutoUpRide = bAuto;
		// The first auto step waits 0.05 s regardless of the field's initial 0.2.
		AutoUseTime = 0.05f;
	}

	private void FixedUpdate()
	{
		if (refreshData)
		{
			ShowRideData();
			TimeGo = true;
			refreshData = false;
		}
		if (showEffect)
		{
			upEffect.Play();
			showEffect = false;
		}
		if (!bAutoUpRide || !TimeGo)
		{
			return;
		}
		// Counts down only between a server refresh and the next request, so requests never
		// overlap.
		AutoUseTime -= Time.fixedDeltaTime;
		if (AutoUseTime <= 0.001f)
		{
			AutoUseTime = 0.05f;
			_MyAutoUp();
		}
	}
}
