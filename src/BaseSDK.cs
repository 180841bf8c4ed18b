/*
 * Defines a base platform SDK adapter whose hooks are virtual and by default do nothing or return
 * false, so callers can invoke any hook whatever the platform. The one shared working path is
 * LS_SendLoginMsg: it builds a login command from account data and the device identifiers held on
 * SDKManager, sends it over the login connection, and then moves the login state to LS_Login.
 * Optional features go through TryCallFunction, which passes a name to CallFunction only after
 * IsSupportFunction accepts it.
 */
using LoginCmd;
using Telnefen.Code.Logic;
using UnityEngine;

public abstract class BaseSDK
{
    /// <summary>
    /// Names to pass to TryCallFunction; a subclass's IsSupportFunction decides which of them it
    /// accepts.
    /// </summary>
    public const string FunctionIsSupport = "isSupportFuntion";
    public const string FunctionGMCenter = "GMCenter";
    public const string FunctionOnRecharege = "OnRecharege";

    public delegate void LoginSucHandler(LoginResult data);

    public delegate void LogoutHandler();

    /// <summary>
    /// Plain public delegate fields rather than events, so any holder can assign or invoke them;
    /// they stay null until something assigns them.
    /// </summary>
    public LoginSucHandler OnLoginSuc;
    public LogoutHandler OnLogout;
    public virtual void Init()
    {
    }

    public virtual void Login()
    {
    }

    public virtual void Register(string acc, string pw, string yzm, int type)
    {
    }

    public virtual void LS_SendLoginMsg(string userID, string password, string SDKUserID)
    {
        var scmd = new UserLoginnewInLoginCmd();
        scmd.pstrName = userID;
        scmd.pstrAccountID = SDKUserID;
        scmd.pstrPassword = password;
        scmd.gmaetype = Global.GameType_;
        // CurLoginAcc can be null before an account is stored, and then mac keeps its default
        // value.
        if (SDKManager.CurLoginAcc != null)
        {
            scmd.mac = SDKManager.CurLoginAcc.mac;    
        }
        scmd.szIDFA = SDKManager.myIDFA;
        scmd.szIMEI = SDKManager.myIMEI;
        // The command is serialized and sent without a CRC, and the state changes only after the
        // send call returns.
        UnitySingleton<NetManager>.Instance.GetLoginNet().SendNoCRC(MySerializer.Serialize(scmd));
		LoginState.SetState(ELoginState.LS_Login);
    }

    public virtual void LoginCustom(string customData)
    {
    }

    public virtual void SwitchLogin()
    {
    }

    public virtual bool Logout()
    {
        return false;
    }

    public virtual bool ShowAccountCenter()
    {
        return false;
    }

    public virtual void SubmitGameData(ExtraGameData data)
    {
    }

    public virtual bool SDKExit()
    {
        return false;
    }

    public virtual void Pay(PayParams data)
    {
    }
    

    public virtual bool IsSupportExit()
    {
        return false;
    }

    public virtual bool IsSupportAccountCenter()
    {
        return false;
    }

    public virtual bool IsSupportLogout()
    {
        return false;
    }
    
    public PayParams reqOrder(PayParams data)
    {
        data.orderID = "345435634534";
        data.extension = "test111";
        return data;
    }

    /// <summary>
    /// An unsupported name returns false without calling anything, so with the base
    /// IsSupportFunction every call returns false.
    /// </summary>
    public bool TryCallFunction(string str, params object[] param)
    {
        if (IsSupportFunction(str))
        {
            CallFunction(str, param);
            return true;
        }
        return false;
    }

    protected virtual void CallFunction(string st, params object[] paramr)
    {

    }

    protected virtual bool IsSupportFunction(string str)
    {
        return false;
    }

    public virtual void OpenWebView(string url)
    {
        
    }

    public virtual void FBFriends()
    {

    }

    public virtual void InviteFriends(string id)
    {
        
    }
    public virtual void OnBinDing(string data)
    {
       
    }
    public virtual void SetLogoutBtn()
    {
        UnitySingleton<UIManager>.Instance.GetUILoginCtrl().SetLogoutBtn(true, true);
    }

    public virtual void ThirdLoginSuc(string jsonData)
    {
        
    }
}
