/// <summary>
/// Called when a message box (UIMessageTip) is answered: what it was for, whether its "don't ask
/// again" check was ticked, and the button it was answered with.
/// </summary>
public delegate void MessageTipHandler(MessageDisposType messageType, bool bCheck, EBtnType Event);
