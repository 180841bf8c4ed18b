using UnityEngine;

/// <summary>
/// The login window: its account form, quick-login part, logout button, register panel
/// (UIRegister) and server choice (UIServerList).
/// </summary>
public class UILogin : UIWindow
{
    private UIInput iAccount;
    private UIInput iPassword;

    /// <summary>
    /// Looks up the account form's fields.
    /// </summary>
    public override void InitUI()
    {
        iAccount = transform.FindChild("Login/iAccount").GetComponent<UIInput>();
        iPassword = transform.FindChild("Login/iPassword").GetComponent<UIInput>();
    }

    /// <summary>
    /// Shows or hides the whole window.
    /// </summary>
    public void bShow(bool show)
    {
        if (show)
            Show();
        else
            Hide();
    }

    /// <summary>
    /// Shows the window with its quick-login part ("Login_Fast": enter with the last account)
    /// in place of the account form ("Login").
    /// </summary>
    public void ShowLogin_Fast()
    {
        Show();
        transform.FindChild("Login").gameObject.SetActive(false);
        transform.FindChild("Login_Fast").gameObject.SetActive(true);
        transform.FindChild("Login_Fast/lblAccount").GetComponent<UILabel>().text = LoginInfo.UserID;
        transform.FindChild("ServerList").GetComponent<UIServerList>().Hide();
    }

    /// <summary>
    /// Shows or hides the logout button ("BtnLogout") and sets whether it can be clicked.
    /// </summary>
    public void SetLogoutBtn(bool show, bool enable)
    {
        GameObject btn = transform.FindChild("BtnLogout").gameObject;
        btn.SetActive(show);
        btn.GetComponent<UIButton>().isEnabled = enable;
    }

    /// <summary>
    /// Shows the account form ("Login") in place of the quick-login part.
    /// </summary>
    public void ShowLogin()
    {
        Show();
        transform.FindChild("Login_Fast").gameObject.SetActive(false);
        transform.FindChild("Login").gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the server choice ("ServerList") with LoginInfo's server list, in place of the
    /// account form, the quick-login part and the register panel.
    /// </summary>
    public void ShowServerList()
    {
        Show();
        transform.FindChild("Login").gameObject.SetActive(false);
        transform.FindChild("Login_Fast").gameObject.SetActive(false);
        transform.FindChild("Register").GetComponent<UIRegister>().Hide();
        transform.FindChild("ServerList").GetComponent<UIServerList>().ShowServer();
    }

    /// <summary>
    /// The window's buttons: the account form's sign-in ("BtnLogin") and register ("BtnRegister",
    /// which shows the register panel over the form), and the quick-login part's sign-in with
    /// the last account ("BtnLoginFast") and switch to the account form ("BtnChange").
    /// </summary>
    void _OnClick(string name)
    {
        switch (name)
        {
            case "BtnLogin":
                Login(iAccount.value, iPassword.value);
                break;
            case "BtnRegister":
                transform.FindChild("Register").GetComponent<UIRegister>().Show();
                break;
            case "BtnLoginFast":
                Login(LoginInfo.UserID, LoginInfo.PassWord);
                break;
            case "BtnChange":
                ShowLogin();
                break;
        }
    }

    /// <summary>
    /// Signs in with that account and password, as UIRegister does after a sign-up; the login
    /// server's answer brings the server list (ShowServerList) or the reason it refused. An empty
    /// account or password is refused here with the register panel's tips.
    /// </summary>
    void Login(string name, string password)
    {
        if (string.IsNullOrEmpty(name))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 150022);
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 150021);
            return;
        }
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
        UnitySingleton<NetManager>.Instance.LS_login(name, password, BaseData.appNetType);
    }
}
