/// <summary>
/// Stand-in for the TT channel's sign-in and store, which can't be had here:
/// it signs no one in (a login is answered as failed) and takes no payment.
/// </summary>
public class TTSDK : BaseSDK
{
    /// <summary>
    /// The game's id and sign key with the TT promotion service (SDKManager.SendTT...), set
    /// by the channel build; empty here.
    /// </summary>
    public static string gID = string.Empty;
    public static string MystrTTKey = string.Empty;

    /// <summary>
    /// Answers at once with a failed sign-in.
    /// </summary>
    public override void Login()
    {
        if (OnLoginSuc != null)
            OnLoginSuc(new LoginResult());
    }

    /// <summary>
    /// Takes no payment: the order stays unpaid.
    /// </summary>
    public override void Pay(PayParams data)
    {
    }
}
