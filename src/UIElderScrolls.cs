using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The elder scrolls window (the story's chapters): the elders' rows (Item_Elder1..), the shown
/// elder's base skill (UIElderBaseSkill) and its skill's upgrade panel (UIElderSkillUP).
/// </summary>
public class UIElderScrolls : UIWindow
{
    private const int MaxItemNum = 4;

    /// <summary>
    /// The elder the window shows when it opens, or on its next step once a row sets it.
    /// </summary>
    public static uint WantShowElderID;

    /// <summary>
    /// The elders whose skill book has an enchant the player can level up now (their red dots).
    /// </summary>
    public static List<uint> BookCanUpList = new List<uint>();

    /// <summary>
    /// The elder just opened, whose row stays locked until its unlock has been shown; 0 for none.
    /// </summary>
    public static uint NewElderID;

    Item_Elder[] items = new Item_Elder[MaxItemNum];
    UIElderBaseSkill uiBaseSkill;
    UIElderSkillUP uiSkillUp;

    /// <summary>
    /// The elder shown.
    /// </summary>
    uint curShowID;

    /// <summary>
    /// Opens the window on that elder.
    /// </summary>
    public static void OpenElderByID(uint elderID)
    {
        WantShowElderID = elderID;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIElderScrolls);
    }

    public override void InitUI()
    {
        for (int i = 0; i < MaxItemNum; i++)
            items[i] = transform.FindChild("ElderList/Item_Elder" + (i + 1)).GetComponent<Item_Elder>();
        uiBaseSkill = transform.FindChild("UIElderBaseSkill").GetComponent<UIElderBaseSkill>();
        uiSkillUp = transform.FindChild("UIElderSkillUP").GetComponent<UIElderSkillUP>();
    }

    /// <summary>
    /// Lists the elders and shows the one asked for (the first without one).
    /// </summary>
    public override void Show()
    {
        base.Show();
        List<ElderInfo> elders = UnitySingleton<DataManager>.Instance.elderList;
        if (WantShowElderID == 0 && elders.Count > 0)
            WantShowElderID = elders[0].ElderID;
        for (int i = 0; i < MaxItemNum; i++)
        {
            if (i < elders.Count)
                items[i].SetData(elders[i], WantShowElderID);
            else
                items[i].Hide();
        }
        uiSkillUp.Hide();
        ShowElder();
    }

    /// <summary>
    /// Shows the elder asked for (WantShowElderID), its row checked, and clears the request.
    /// </summary>
    void ShowElder()
    {
        ElderInfo ei = UnitySingleton<DataManager>.Instance.GetElderByEID(WantShowElderID);
        WantShowElderID = 0;
        if (ei == null)
            return;
        curShowID = ei.ElderID;
        for (int i = 0; i < MaxItemNum; i++)
            items[i].CheckMe(curShowID);
        uiSkillUp.Hide();
        uiBaseSkill.Show(ei);
    }

    /// <summary>
    /// Opens the shown elder's skill upgrade (the base skill's Btn_UpSkill).
    /// </summary>
    public void ShowSkillUp()
    {
        uiSkillUp.Show(curShowID);
    }

    void FixedUpdate()
    {
        if (WantShowElderID > 0)
            ShowElder();
    }

    public void _OnClick(string btnName)
    {
        if (btnName == "Btn_Close")
            Hide();
    }
}
