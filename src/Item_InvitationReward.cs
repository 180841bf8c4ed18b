using UnityEngine;

public class Item_InvitationReward : MonoBehaviour
{
	bool bInit = false;
	GameObject objBtn;
	GameObject objGet;
	GameObject objNo;
	GameObject objRedTip;

	UILabel lab;
	UISlider slider;

	Item_Good[] goods = new Item_Good[3];

	int curType;
	int curIdx;
	void Init()
	{
		if (bInit){
			return;
		}
		bInit = true;
		objBtn = transform.FindChild("btn_Get").gameObject;
		objGet = transform.FindChild("sprIsGet").gameObject;
		objNo = transform.FindChild("btn_No").gameObject;
		objRedTip = transform.FindChild("btn_Get/RedTip").gameObject;

		lab = transform.FindChild("Label").GetComponent<UILabel>();
		slider = transform.FindChild("Slider").GetComponent<UISlider>();

		for(int i = 0;i < 3;i ++){
			goods[i] = transform.FindChild("Item_Goods"+ (i + 1)).GetComponent<Item_Good>();
		}


	}
	/// <summary>
	/// A null info leaves the row as it was, including its visibility. All state objects are hidden
	/// first so exactly one of claimed, claimable or not reached is shown.
	/// </summary>
	public void SetData(int type,InvitationQueue info){
		Init();
		if (info == null){
			return;		
		}
		gameObject.SetActive(true);
		objBtn.SetActive(false);
		objGet.SetActive(false);
		objNo.SetActive(false);
		objRedTip.SetActive(false);

		curType = type;
		curIdx = info.Idx;
		lab.text = UnitySingleton<DataManager>.Instance.GetString(info.StringID);
		int mTarget = UnitySingleton<DataManager>.Instance.GetinvitationValue(type,info.Idx);

		// The progress bar only shows for targets above 1, e.g. 3 of 5 gives 0.6 and "(3/5)".
		if (info.FinalValue > 1){
			slider.gameObject.SetActive(true);
			slider.value = 1.0f * mTarget /  info.FinalValue;
			lab.text = lab.text + "(" +mTarget + "/" + info.FinalValue + ")";
		}
		else{
			slider.gameObject.SetActive(false);
		}
		for(int i = 0; i < 3;i ++){
			if (i < info.rewardList.Count){
				goods[i].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(info.rewardList[i].index),info.rewardList[i].count, false);
			}
			else{
				goods[i].ShowEmpty(null);
			}
		}

		// A reward flag of 1 means already claimed and overrides progress.
		if (UnitySingleton<DataManager>.Instance.GetinvitationReward(type,info.Idx) == 1){
			objGet.SetActive(true);
		}
		else{

			if (mTarget >= info.FinalValue){
				objBtn.SetActive(true);
			}
			else{
				objNo.SetActive(true);
			}
		}

	}
	public void GetReward(){
		MSGC2S_NRELATION_INVITEREWARD msg = new MSGC2S_NRELATION_INVITEREWARD();
		msg.nInviteType = curType;
		msg.nInviteIdx = curIdx; //表ID;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
	}
	public void ShowTip(){
		UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(150869));
	}


	public void Hide()
	{
		gameObject.SetActive(false);

	}
}
