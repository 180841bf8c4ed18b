/// <summary>
/// The sign-in's current state (BaseSDK.LS_SendLoginMsg moves it to LS_Login).
/// </summary>
public static class LoginState
{
    public static ELoginState State = ELoginState.LS_None;

    public static void SetState(ELoginState state)
    {
        State = state;
    }
}

namespace Telnefen.Code.Logic
{
}
