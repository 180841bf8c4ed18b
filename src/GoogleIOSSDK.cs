/// <summary>
/// Stand-in for Google sign-in and the App Store on iOS, which can't be had here:
/// it signs no one in (a login is answered as failed) and takes no payment.
/// </summary>
public class GoogleIOSSDK : BaseSDK
{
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
