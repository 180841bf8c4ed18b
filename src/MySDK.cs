using UnityEngine;

/// <summary>
/// The game's own accounts: the player types an account and password in the login window, and
/// SDKManager.LS_login sends them to the game's login server (BaseSDK.LS_SendLoginMsg). No
/// platform sign-in, and no store: it stands in for billing, and a payment is answered unpaid.
/// </summary>
public class MySDK : BaseSDK
{
    /// <summary>
    /// Opens the page in the device's browser.
    /// </summary>
    public override void OpenWebView(string url)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// Takes no payment: the order stays unpaid, so the server adds no gems; the log says so.
    /// </summary>
    public override void Pay(PayParams data)
    {
        Debug.Log("pay " + data.productId + " (" + data.coinNum + " gems, price " + data.price + "): unpaid");
    }
}
