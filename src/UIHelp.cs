using UnityEngine;

/// <summary>
/// The help window, opened by UIManager.ShowHelp: the title ("LabTitle") and the text
/// ("LabContent", aligned as asked) last asked for; its close button ("Btn_Close") hides it.
/// </summary>
public class UIHelp : UIWindow
{
    public override void Show()
    {
        base.Show();
        UIManager manager = UnitySingleton<UIManager>.Instance;
        transform.FindChild("LabTitle").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(manager.helpTitleID);
        UILabel content = transform.FindChild("LabContent").GetComponent<UILabel>();
        content.text = manager.helpContent;
        content.alignment = manager.helpAlignment;
    }

    void _OnClick(string name)
    {
        if (name == "Btn_Close")
            Hide();
    }
}
