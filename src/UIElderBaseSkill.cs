using UnityEngine;

/// <summary>
/// Detail panel for an elder's base skill, with upgrade and boss entry buttons.
/// </summary>
public class UIElderBaseSkill : MonoBehaviour {
    private UILabel labElderTypeName;
    private UILabel labElderName;
    private UILabel labElderDesc;

    private UILabel labSkillName;
    private UILabel labSkillDesc;
    private UILabel labSkillFrom;
    private UISprite sprSkillIcon;
    private GameObject objUPBtn;
    private GameObject objFightBoss;

    private int roomID;
    private uint curEID;

    private bool bInit = false;
    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        labElderTypeName = transform.FindChild("LabElderType").GetComponent<UILabel>();
        labElderName = transform.FindChild("LabElderName").GetComponent<UILabel>();
        labElderDesc = transform.FindChild("LabElderDesc").GetComponent<UILabel>();

        labSkillName = transform.FindChild("LabSkillName").GetComponent<UILabel>();
        labSkillDesc = transform.FindChild("LabSkilDesc").GetComponent<UILabel>();
        labSkillFrom = transform.FindChild("LabSkilFrom").GetComponent<UILabel>();
        sprSkillIcon = transform.FindChild("sprSkillIcon").GetComponent<UISprite>();
        objUPBtn = transform.FindChild("Btn_UpSkill").gameObject;
        objFightBoss = transform.FindChild("Btn_FightBoss").gameObject;
    }

    public void Show(ElderInfo ei)
    {
        InitComponent();

        labElderTypeName.text = UnitySingleton<DataManager>.Instance.GetString(ei.ElderTypeName);
        labElderName.text = UnitySingleton<DataManager>.Instance.GetString(ei.AliasName);
        labElderDesc.text = UnitySingleton<DataManager>.Instance.GetString(ei.ElderDescID);
        labSkillName.text = UnitySingleton<DataManager>.Instance.GetString(ei.SkillName);
        sprSkillIcon.spriteName = ei.SkillIconName;

        // The format arguments come from SkillDescStr split on the full-width comma, so the string
        // table entry must have matching placeholders.
        labSkillDesc.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(ei.SkillDescID), ei.SkillDescStr.Split('，'));

        labSkillFrom.text = UnitySingleton<DataManager>.Instance.GetString(ei.FromIndex);
        int state = 0;  // 0 未开启， 1 开启中， 2 开启过
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderIsOpen((int)ei.ElderID))
            state = 2;
        else if (UnitySingleton<QuestManager>.Instance.GetQuestState(ei.QuestID, ei.QuestGroupID) == EQuestState.QUEST_STATE_DOING)
        {
            state = 1;
        }

        curEID = ei.ElderID;
        roomID = ei.ElderBossRoomID;
        // The upgrade button needs enchant entries and hides while the elder quest is in progress;
        // the boss button shows only then.
        objUPBtn.SetActive(ei.enchant.Count > 0 && state != 1);
        objFightBoss.SetActive(state == 1);
        gameObject.SetActive(true);
    }

    public void FightBoss()
    {
        // If the requirements are met the room is entered directly; otherwise the not-reached
        // panel opens for this elder.
        if (UnitySingleton<DataManager>.Instance.IsReachCommandFightPro((int)curEID))
        {
            MSGC2S_COPYROOM_ENTER copyS = new MSGC2S_COPYROOM_ENTER();
            copyS.index = roomID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(copyS));
        }
        else
        {
            UIElderProNoReach.ElderID = (int)curEID;
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIElderNotReachPro);
        }
    }

    public void Hide()
    {
        curEID = 0;
        gameObject.SetActive(false);
    }
}
