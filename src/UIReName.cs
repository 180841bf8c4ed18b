using ProtoBuf;
using UnityEngine;
using System.Text;
using Client;

public class UIReName : UIWindow
{
    bool bInit = false;

    public static ReNameType openType = ReNameType.PlayerName;
    UILabel labTip;
    UIInput inputName;
    public static uint checkID = 0;
    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labTip = transform.FindChild("Lab_Tip").GetComponent<UILabel>();
        inputName = transform.FindChild("Input").GetComponent<UIInput>();
    }

    public override void Show()
    {
        Init();
        if (openType == ReNameType.PlayerName)
        {
            labTip.text = UnitySingleton<DataManager>.Instance.GetString(150855);
        }
        base.Show();
    }

    /// <summary>
    /// Checks run in order: empty, sensitive words, more than six characters, then special
    /// characters. Only the first failing check shows a message, and nothing is sent.
    /// </summary>
    public void CheckName()
    {
        string _name = inputName.value;
        if (string.IsNullOrEmpty(_name))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 100015, MessageDisposType.NULL);//空
            return;
        }
        if (MySingleton<Helper>.Instance.CheckWords(_name))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 100016, MessageDisposType.NULL);//敏感
            return;
        }

        // The limit counts UTF-16 characters, not bytes.
        if (inputName.value.Length > 6)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 100017, MessageDisposType.NULL);//长度
            return;
        }

        if (MySingleton<Helper>.Instance.CheckStrSpecial(inputName.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 100018, MessageDisposType.NULL);//特殊字符
            return;
        }

        SelectChangeName send = new SelectChangeName();
        send.id = checkID;
        send.name = inputName.value;
        UnitySingleton<NetManager>.Instance.GetGameNet().SendNoCRC(MySerializer.Serialize(send));
    }

}
