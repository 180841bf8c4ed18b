using UnityEngine;

public class UIHongBao : UIWindow {
	public static MSGS2C_FAMILY_REDPACKET_RESULT resultMsg;
	bool bInit;
	GameObject objFail;		//发放失败面板
	GameObject objSuccess;	//发放成功后的静态面板
	UILabel labFailTip;
	UILabel labSuccessTip;
	UILabel labGemNum;			//红包内绑钻个数

	GameObject objPlaySuccess;	//发放成功后的动态面板
	bool bSuccess;
	float ShowTime;
	void InitComponnt(){
		if (bInit){
			return;		
		}
		bInit = true;
		objFail = transform.FindChild("NotGet").gameObject;
		objSuccess = transform.FindChild("GetOne/ObjShow").gameObject;
		labFailTip = objFail.transform.FindChild("LabNotGet").GetComponent<UILabel>();

		objPlaySuccess = transform.FindChild("GetOne/ObjPlay").gameObject;
		labSuccessTip = objSuccess.transform.FindChild("LabelNum").GetComponent<UILabel>();
		labGemNum = objSuccess.transform.FindChild("Labelgem").GetComponent<UILabel>();

	}
	public override void Hide ()
	{
		base.Hide ();
	}
	/// <summary>
	/// Opening without a pending result closes the window immediately.
	/// </summary>
	public override void Show ()
	{
		if (resultMsg == null)
		{
			Hide();
			return;
		}
		InitComponnt();
		base.Show ();
		ShowResult();
	}
	/// <summary>
	/// value 0 means the draw failed; a positive value is the currency amount won and plays the
	/// animated panel first.
	/// </summary>
	void ShowResult()
	{
		UnitySingleton<UIManager>.Instance.ShowHongBaoBtn(false);
		objFail.SetActive(resultMsg.value == 0);
		objSuccess.SetActive(false);
		bSuccess = resultMsg.value > 0;
		objPlaySuccess.SetActive(bSuccess);
		ShowTime = 2.5f;
		if (resultMsg.value == 0)
		{
			labFailTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(resultMsg.languageid),UnitySingleton<TradeManager>.Instance.GetTradeJobName(resultMsg.uJob),resultMsg.szName); 
		}
		else
		{
			labSuccessTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(resultMsg.languageid),UnitySingleton<TradeManager>.Instance.GetTradeJobName(resultMsg.uJob),resultMsg.szName); 
			labGemNum.text = resultMsg.value + GameCurrency.GetCurrencyName(53);//绑砖;
		}

		// The result is consumed so reopening without a new message hides at once.
		resultMsg = null;
	}
	/// <summary>
	/// After 2.5 seconds the animated panel is swapped for the static one, once.
	/// </summary>
	void FixedUpdate()
	{
		if(bSuccess)
		{
			ShowTime -= Time.deltaTime;
			if(ShowTime <= 0.01f)
			{
				objPlaySuccess.SetActive(false);
				objSuccess.SetActive(true);
				bSuccess = false;
			}
		}
	}
	public void GoMall()
	{
		UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIMall);
		Hide();
	}
	public void ShowChat()
	{
		UIChat.SetChannel(ECHATTYPE.CHAT_TRADE, ECHATTYPE.CHAT_TRADE, true);
		UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIChat); 
		Hide();
	}
}
