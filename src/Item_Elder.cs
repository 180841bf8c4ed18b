using UnityEngine;
using System;
using ProtoBuf;

/// <summary>
/// List row for one elder, showing origin, open state, selection, red dot and lock.
/// </summary>
public class Item_Elder : MonoBehaviour
{
    private UILabel labAliasName;
    private UILabel labFrom;
    private UILabel labstate;
    private UISprite sprIcon;
    private GameObject objCheck;
    private GameObject objRed;
    private GameObject objLock;

    private uint ElderID;

    private bool bInit = false;
    private void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;

        labAliasName = transform.FindChild("LabAliasName").GetComponent<UILabel>();
        labFrom = transform.FindChild("LabFrom").GetComponent<UILabel>();
        labstate = transform.FindChild("LabState").GetComponent<UILabel>();
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
        objCheck = transform.FindChild("Check").gameObject;
        objRed = transform.FindChild("RedTip").gameObject;
        objLock = transform.FindChild("unlock").gameObject;
    }

    public void CheckMe(uint cID)
    {
        InitComponent();

        objCheck.SetActive(cID == ElderID);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(ElderInfo ei, uint curSHowID)
    {
        InitComponent();
        if (ei == null)
            return;
        // State 2 is opened; 1 is not opened with its book quest not existing; 0 otherwise, which
        // shows no state text.
        int state = 0;
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderIsOpen((int)ei.ElderID))
            state = 2;
        else if (UnitySingleton<QuestManager>.Instance.GetQuestState(ei.BookDoingQID, ei.BookDoingQGID) == EQuestState.QUEST_STATE_NOTEXIST)
        {
            state = 1;
        }

        labFrom.text = UnitySingleton<DataManager>.Instance.GetString(ei.EMapNameIndex);
        labAliasName.text = UnitySingleton<DataManager>.Instance.GetString(ei.ElderNameIndex);
        labstate.text = state == 0 ? string.Empty : state == 1 ? UnitySingleton<DataManager>.Instance.GetString(501038) : UnitySingleton<DataManager>.Instance.GetString(501037);

        sprIcon.spriteName = ei.BIconName;
        ElderID = ei.ElderID;
        CheckMe(curSHowID);
        RefreshRedTip();
        gameObject.SetActive(true);
        // Stays locked for the elder in NewElderID even when opened, until UpdateLock clears it.
        objLock.SetActive(state != 2 || (UIElderScrolls.NewElderID == ElderID && ElderID != 0));
    }

    public void RefreshRedTip()
    {
        objRed.SetActive(UIElderScrolls.BookCanUpList.Contains(ElderID));
    }

    public bool UpdateLock(uint id)
    {
        // Returns true only for the row whose elder matches, so a caller can stop after one
        // unlock.
        if (ElderID != 0 && id == ElderID)
        {
            objLock.SetActive(false);
            return true;
        }
        return false;
    }

    void OnClick()
    {
        if (ElderID > 0)
            UIElderScrolls.WantShowElderID = ElderID;
    }
}
