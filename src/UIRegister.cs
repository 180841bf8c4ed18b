using UnityEngine;

public class UIRegister : MonoBehaviour
{
    private UIInput iName;
    private UIInput iPassword1;
    private UIInput iPassword2;
    
    private bool bInit = false;
   
    
	
    /// <summary>
    /// Kept static so the SendRegister and Sucess callbacks, which run without an instance, reuse
    /// the credentials captured by the last Register call.
    /// </summary>
    private static string _name = string.Empty;
    private static string _password = string.Empty;

  
  
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        Init();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Looks up the input fields once; Register relies on Show having run first, otherwise the
    /// fields are still null.
    /// </summary>
    void Init()
    {
        if (bInit)
            return;

        bInit = true;
        iName = transform.FindChild("Function/iName").GetComponent<UIInput>();
        iPassword1 = transform.FindChild("Function/iPassword1").GetComponent<UIInput>();
        iPassword2 = transform.FindChild("Function/iPassword2").GetComponent<UIInput>();
    }

    public void Close()
    {
        Hide();
        UnitySingleton<UIManager>.Instance.GetUILoginCtrl().bShow(true);
    }

    /// <summary>
    /// Checks run in order and stop at the first failure, so only one tip is shown. Success stores
    /// the credentials, starts the register request and shows the wait screen.
    /// </summary>
    public void Register()
    {
        if (string.IsNullOrEmpty(iName.value) )
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 150022);
            return;
        }
        if (!MySingleton<Helper>.Instance.CheckStrOnlyHaveNumAndEn(iName.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 150633);
            return;
        }
        if (string.IsNullOrEmpty(iPassword1.value) || string.IsNullOrEmpty(iPassword2.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 150021);
            return;
        }
        if (iPassword1.value != iPassword2.value)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160205);
            return;
        }
        _name = iName.value;
        _password = iPassword1.value;
        UnitySingleton<NetManager>.Instance.LS_Register(_name, _password, BaseData.appNetType);
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
    }

    /// <summary>
    /// Sends the credentials stored by Register, so calling this before any Register sends empty
    /// strings.
    /// </summary>
    public static void SendRegister()
    {
        UserLoginRegisterCmd cmd = new UserLoginRegisterCmd();
        cmd.pstrName = _name;
        cmd.pstrPassword = _password;
        UnitySingleton<NetManager>.Instance.GetLoginNet().SendNoCRC(MySerializer.Serialize(cmd));
    }

    /// <summary>
    /// After a successful sign-up, logs straight in with the same stored name and password.
    /// </summary>
    public static void Sucess()
    {
        UnitySingleton<NetManager>.Instance.LS_login(_name, _password, BaseData.appNetType);
    }
}
