using UnityEngine;

public class UIInvitation : MonoBehaviour {
	bool bInit = false;
	UILabel labCode;
	UIInput input;
	GameObject redTip1;
	GameObject redTip2;
	public static bool RedTip;
	public static bool bindRedTip;
	public static bool bRefresh;
	void Init(){
		if (bInit){
			return;		
		}
		bInit = true;
		labCode = transform.FindChild("Label").GetComponent<UILabel>();
		input = transform.FindChild("Input").GetComponent<UIInput>();
		redTip1 = transform.FindChild("Btn_Reward/RedTip").gameObject;
		redTip2 = transform.FindChild("Btn_Get/shansuo").gameObject;

	}
	/// <summary>
	/// Shows the player's own invite code as text.
	/// </summary>
	public void Show(){
		Init();
		labCode.text = (int)UnitySingleton<DataManager>.Instance.selfInviteCode+"";
		UpdateRedTip();
		gameObject.SetActive(true);

	}
	public void _OnClick(string name){
		switch(name)
		{
		case "Btn_Reward": 
			UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIInvitationReward);
			break;	
		case "Btn_Get": 
			// Claiming needs a bound inviter; 0 means none is bound.
			if (UnitySingleton<DataManager>.Instance.bindInviteCode == 0){
				UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK,180279,MessageDisposType.NULL,null);
				return;
			}

			UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_NRELATION_BEINVITEREWARD>();
			break;	
		case "Btn_Use": 
			// Unparsable input leaves uCode 0, which is still checked and may be sent.
			uint uCode = 0;
			uint.TryParse(input.value,out uCode);
			// Players at or above the level limit cannot bind a code.
			if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null && UnitySingleton<DataManager>.Instance.invitationConfig.LevelLimit <= UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel){
				UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK,string.Format(UnitySingleton<DataManager>.Instance.GetString(150870),UnitySingleton<DataManager>.Instance.invitationConfig.LevelLimit) ,MessageDisposType.NULL,null);
				return;
			}
			if(uCode == UnitySingleton<DataManager>.Instance.selfInviteCode){ //不能输自己的邀请码
				UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK,180276 ,MessageDisposType.NULL,null);
				return;
			}
			if(uCode == UnitySingleton<DataManager>.Instance.bindInviteCode){ //不能重复绑定
				UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK,180278,MessageDisposType.NULL,null);
				return;
			}
			
			MSGC2S_NRELATION_INVITEBIND msg = new MSGC2S_NRELATION_INVITEBIND();
			msg.nInviteCode = uCode;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
			break;
		}			
		
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Other code sets bRefresh to ask for a red-dot update on the next fixed step.
	/// </summary>
	void FixedUpdate()
	{
		if(bRefresh){
			bRefresh = false;
			UpdateRedTip();	
		}
	}
	void UpdateRedTip()
	{
		CheckRedTip();//更新
		Init();
		redTip1.SetActive(UIInvitationReward.RedTip);
		redTip2.SetActive(bindRedTip);
	}
	/// <summary>
	/// Combines the bind-reward dot with the reward window's dot; without a main player both are
	/// off.
	/// </summary>
	public static bool CheckRedTip(){
		if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null) {
			bool isShow = CheckRedTip_()  || UIInvitationReward.CheckRedTip();
			RedTip = isShow;
			return isShow;
		}
		return RedTip = false;
	}
	/// <summary>
	/// Claimable when a code is bound and the player's script value is 0 (reward not yet taken).
	/// </summary>
	public static bool CheckRedTip_(){
		if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null) {
			bool isShow = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData(UnitySingleton<DataManager>.Instance.invitationConfig.ScriptName) == 0 //邀请人可领
				&& UnitySingleton<DataManager>.Instance.bindInviteCode != 0;
			bindRedTip = isShow;
			return isShow;
		}
		return false;
	}

}
