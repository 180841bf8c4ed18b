/// <summary>
/// Stand-in for the Android platform's sign-in and store, which can't be had here:
/// it signs no one in (a login is answered as failed) and takes no payment.
/// </summary>
public class AndroidSDK : BaseSDK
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
