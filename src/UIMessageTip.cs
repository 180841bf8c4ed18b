using UnityEngine;

/// <summary>
/// The message box, opened by UIManager.ShowMyMessageTip. Only the showing of a message is here:
/// its text ("Content"), and the cancel button ("BtnCancel") and "don't ask again" check
/// ("Check") its kind has.
/// </summary>
public class UIMessageTip : UIWindow
{
    public MessageTipType tipType;
    /// <summary>
    /// What the message's answer is for.
    /// </summary>
    public MessageDisposType disposType;

    public void SetMessage(MessageTipType type, string content, MessageDisposType dispos)
    {
        tipType = type;
        disposType = dispos;
        transform.FindChild("Content").GetComponent<UILabel>().text = content;
        transform.FindChild("BtnCancel").gameObject.SetActive(type != MessageTipType.MessageOK);
        transform.FindChild("Check").gameObject.SetActive(type == MessageTipType.TipCanel);
    }
}
