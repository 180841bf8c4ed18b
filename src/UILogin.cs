using UnityEngine;

/// <summary>
/// The login window. Only what other code calls on it is here: showing it, its quick-login
/// part and its logout button.
/// </summary>
public class UILogin : UIWindow
{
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
}
