using UnityEngine;

/// <summary>
/// The window listing the requirements to fight an elder's boss (UIElderNotReachPro): one row
/// (Item_ElderPNR1..) a requirement of the elder, each ticked when reached.
/// </summary>
public class UIElderProNoReach : UIWindow
{
    private const int MaxItemNum = 5;

    /// <summary>
    /// The elder whose requirements the window shows.
    /// </summary>
    public static int ElderID;

    Item_ElderPNR[] items = new Item_ElderPNR[MaxItemNum];

    public override void InitUI()
    {
        for (int i = 0; i < MaxItemNum; i++)
            items[i] = transform.FindChild("Grid/Item_ElderPNR" + (i + 1)).GetComponent<Item_ElderPNR>();
    }

    public override void Show()
    {
        base.Show();
        ElderInfo ei = UnitySingleton<DataManager>.Instance.GetElderByEID((uint)ElderID);
        for (int i = 0; i < MaxItemNum; i++)
        {
            if (ei != null && i < ei.commands.Count)
                items[i].SetData(ei.commands[i]);
            else
                items[i].Hide();
        }
    }

    public void _OnClick(string btnName)
    {
        if (btnName == "Btn_Close")
            Hide();
    }
}
