using UnityEngine;

/// <summary>
/// The message box, opened by UIManager.ShowMyMessageTip: its text ("Content"), its OK button
/// ("BtnOK"), and the cancel button ("BtnCancel") and "don't ask again" check ("Check") its kind
/// has. The answer goes to the handler the message came with.
/// </summary>
public class UIMessageTip : UIWindow
{
    public MessageTipType tipType;
    /// <summary>
    /// What the message's answer is for.
    /// </summary>
    public MessageDisposType disposType;
    /// <summary>
    /// Called with the answer; null when the message only informs.
    /// </summary>
    public MessageTipHandler handler;
    /// <summary>
    /// A value of the caller's kept with the message; null for none.
    /// </summary>
    public object param;

    public void SetMessage(MessageTipType type, string content, MessageDisposType dispos)
    {
        tipType = type;
        disposType = dispos;
        handler = null;
        param = null;
        transform.FindChild("Content").GetComponent<UILabel>().text = content;
        transform.FindChild("BtnCancel").gameObject.SetActive(type != MessageTipType.MessageOK);
        transform.FindChild("Check").gameObject.SetActive(type == MessageTipType.TipCanel);
    }

    /// <summary>
    /// Shows the message; its answer goes to handler.
    /// </summary>
    public void SetMessage(MessageTipType type, string content, MessageDisposType dispos, MessageTipHandler handler, object param)
    {
        SetMessage(type, content, dispos);
        this.handler = handler;
        this.param = param;
        transform.FindChild("Check").GetComponent<UIToggle>().value = false;
    }

    /// <summary>
    /// The OK and cancel buttons: the box goes, then its handler gets the answer (and whether
    /// the check was ticked), so a handler may show another message. A box with no handler does
    /// its disposition itself on OK: back to login, quit the game, or back into the room.
    /// </summary>
    void _OnClick(string name)
    {
        EBtnType answer;
        switch (name)
        {
            case "BtnOK":
                answer = EBtnType.OK;
                break;
            case "BtnCancel":
                answer = EBtnType.Cancel;
                break;
            default:
                return;
        }
        MessageTipHandler answerTo = handler;
        bool bCheck = transform.FindChild("Check").GetComponent<UIToggle>().value;
        handler = null;
        UnitySingleton<UIManager>.Instance.HideUIByID(UI_ID_NAME.UIMessageTip);
        if (answerTo != null)
            answerTo(disposType, bCheck, answer);
        else if (answer == EBtnType.OK && disposType == MessageDisposType.RETURN_LOGIN)
            UnitySingleton<UIManager>.Instance.ReturnLogin();
        else if (answer == EBtnType.OK && disposType == MessageDisposType.QuitGame)
            Application.Quit();
        else if (answer == EBtnType.OK && disposType == MessageDisposType.ReEnteringRoom)
        {
            // Back into the room the player was in.
            MSGC2S_COPYROOM_ENTER enter = new MSGC2S_COPYROOM_ENTER();
            enter.index = UnitySingleton<DataManager>.Instance.PlayerRoomIndex;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(enter));
        }
    }
}
