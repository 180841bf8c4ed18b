/*
 * Drives the awakening-stage window. Show works out the player's current stage, enables the stage
 * tabs the player qualifies for, and renders that stage through ShowByStage. ShowByStage moves the
 * check mark and fills the quest area (ShowQuest) and the reward details (ShowDetailsInfo). Stages
 * below CurrPlayerStage render as completed, while the current and later stages show the job
 * quest, its goals and the action buttons. Button presses arrive by GameObject name through
 * _OnClick, and Move and FindWay act on the quest ids and target name that ShowQuest last stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.GlobeDefine;
using Games.OccupationStage;
using Games.QuestMag;
using GameUtility;
using UnityEngine;

/// <summary>
/// 觉醒系统界面类（觉醒冒险界面）
/// </summary>
public class UIAwakeSystem : UIWindow
{
    /// <summary>
    /// One label per goal line; Init binds them to DistList/Label_Dist1 to Label_Dist6, so a quest
    /// can show at most six goal lines.
    /// </summary>
    private UILabel[] distList = new UILabel[6];
    private bool bInit = false;
    /// <summary>
    /// Stage currently drawn; -1 means nothing valid is drawn, so the next ShowByStage call always
    /// rebuilds.
    /// </summary>
    private int wantOpenStage = 0;
    /// <summary>
    /// Set only in Show: the player's OccStage plus one, or OccStage itself at the top stage.
    /// Stages below this value draw as completed; this value and higher draw the quest area.
    /// </summary>
    private int CurrPlayerStage = 0;
    GameObject btnAwake2;
    GameObject btnAwake3;
    Transform tranCheck;
    GameObject btnstage1;
    GameObject btnstage2;
    GameObject btnstage3;
    private GameObject btnMove;           //前往按钮
    private GameObject btnFindWay;        //找路按钮
    private GameObject btnGetQuest;       //领取任务按钮
    private GameObject btnFlash;       //刷新按钮
    private GameObject btnStage;       //阶段信息按钮

    private GameObject objFunction;       //功能界面

    private UILabel labTitle;           //标题
    private UILabel labFNum;            //道具数量
    private UILabel labStage;
    private UILabel labChBefore;
    private UILabel labChAfter;
    private UILabel labSuccess;         //大成功
    private UILabel labFramelab;         //大成功
    private GameObject ObjDacheng;      //大成功

    private UILabel labAwakeDes;
    private GameObject objSkill;
    private GameObject objPropertyNum;
    private GameObject objNature;
    private Item_UIModelShow models;    //模型

    private Quest checkQuest;

    /// <summary>
    /// Group and quest ids of the quest last drawn by ShowQuest; FindWay and Move use them, so they
    /// always refer to the last drawn quest.
    /// </summary>
    private int curGroupID;
    private int curQuestID;

    private int SkillBefore;
    private int SkillAfter;

    private int pStageCount;
    /// <summary>
    /// Gem cost read in FlashAwake before the confirmation dialog opens; SendFlash checks it
    /// afterwards, so FlashAwake must run first.
    /// </summary>
    private int GemNum;
    /// <summary>
    /// Target name Move travels to; ShowQuest sets it from the quest's NPC or its first unfinished
    /// goal, and Move overrides it for group 306 quests 4 and 5.
    /// </summary>
    private string findName = string.Empty;

    /// <summary>
    /// Static, so it is shared by every instance and can be set without a window reference;
    /// FixedUpdate consumes and clears it.
    /// </summary>
    static public bool bRefresh;
    #region ive
    private void Init()
    {
        // Child lookups run only once per instance; Show calls Init on every opening, so this
        // guard stops repeated searches.
        if (bInit)
            return;

        bInit = true;

        objFunction = transform.FindChild("Function").gameObject;
        tranCheck = transform.FindChild("Checkmark");
        btnAwake2 = transform.FindChild("Btn_Awake2").gameObject;
        btnAwake3 = transform.FindChild("Btn_Awake3").gameObject;
        btnMove = transform.FindChild("Btn_Move").gameObject;
        btnFindWay = transform.FindChild("Btn_FindWay").gameObject;
        btnGetQuest = transform.FindChild("Btn_GetQuest").gameObject;
        btnFlash = transform.FindChild("Btn_Flash").gameObject;
        btnStage = transform.FindChild("Btn_Stage").gameObject;

        for (int i = 0; i < 6; ++i)
        {
            distList[i] = objFunction.transform.FindChild("DistList/Label_Dist" + (i + 1).ToString()).GetComponent<UILabel>();
        }

        labTitle = objFunction.transform.FindChild("Label_Title").GetComponent<UILabel>();

        labStage = transform.FindChild("LabStage").GetComponent<UILabel>();
        models = transform.FindChild("ModelPos/MPos").GetComponent<Item_UIModelShow>();
        labFNum = btnMove.transform.FindChild("Label_FNum").GetComponent<UILabel>();
        labChBefore = transform.FindChild("LabChBefore").GetComponent<UILabel>();
        labChAfter = transform.FindChild("LabChAfter").GetComponent<UILabel>();

        Transform objAwakeInfo = transform.FindChild("AwakeInfo");
        labAwakeDes = objAwakeInfo.transform.FindChild("labDes").GetComponent<UILabel>();
        objSkill = objAwakeInfo.transform.FindChild("Skill").gameObject;
        objPropertyNum = objAwakeInfo.transform.FindChild("propertyNum").gameObject;
        objNature = objAwakeInfo.transform.FindChild("Nature").gameObject;

        labSuccess = transform.FindChild("labsuccess").GetComponent<UILabel>();
        labFramelab = transform.FindChild("frame/_lab").GetComponent<UILabel>();
        ObjDacheng = transform.FindChild("frame/_bg10").gameObject;

        // btnstage2 and btnstage3 find the same children as btnAwake2 and btnAwake3; Show and
        // ShowByStage use the btnstage fields.
        btnstage1 = transform.FindChild("Btn_Awake1").gameObject;
        btnstage2 = transform.FindChild("Btn_Awake2").gameObject;
        btnstage3 = transform.FindChild("Btn_Awake3").gameObject;
    }
    #endregion

    #region Show CD Hide

    public override void Show()
    {
        Init();
        int playerlevel = UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel;
        int playerStage = UnitySingleton<PlayerManager>.Instance.MainPlayer.OccStage;
        // Tab 2 appears only when the player's level meets stage 2's LevelLimit and OccStage is
        // above 0; tab 3 needs stage 3's limit and OccStage above 1. Tab 1 is not toggled here.
        btnstage2.SetActive(UnitySingleton<DataManager>.Instance.GetAwakeStepInfo(2).LevelLimit <= playerlevel && playerStage > 0);
        btnstage3.SetActive(UnitySingleton<DataManager>.Instance.GetAwakeStepInfo(3).LevelLimit <= playerlevel && playerStage > 1);
        CurrPlayerStage = playerStage;

        // Example: with OccStage 1 and a maximum of 3, CurrPlayerStage becomes 2 and stage 2 is
        // opened; at OccStage 3 it stays 3, so the top stage reopens.
        if (playerStage != UnitySingleton<DataManager>.Instance.GetMaxAwakeStage())  //还未到最高阶段
        {
            CurrPlayerStage = playerStage + 1;
        }

        // The shown stage is cleared, so each opening draws the quest and counts as they are now.
        wantOpenStage = -1;
        ShowByStage(CurrPlayerStage);
        base.Show();
    }
    #endregion
    public void ShowByStage(int stage)
    {
        // Repeat calls for the stage already shown return at once, so button clicks do not
        // rebuild the panel; Show and the refresh flag clear wantOpenStage first.
        if (wantOpenStage == stage)
            return;
        wantOpenStage = stage;

        switch (wantOpenStage)
        {
            // Stage 0 also marks tab 1; any value outside 0 to 3 leaves the check mark under its
            // previous parent.
            case 0: case 1:
                tranCheck.parent = btnstage1.transform;
                break;
            case 2:
                tranCheck.parent = btnstage2.transform;
                break;
            case 3:
                tranCheck.parent = btnstage3.transform;
                break;
        }
        // After reparenting, local position and scale are reset so the mark sits at the new
        // button's origin with unit scale.
        tranCheck.localPosition = Vector3.zero;
        tranCheck.localScale = Vector3.one;

        OccstageupStageInfo stepInfo = UnitySingleton<DataManager>.Instance.GetAwakeStepInfo(wantOpenStage);
        ShowQuest(stepInfo);
        ShowDetailsInfo(stepInfo);
    }
    #region ShowQuest

    private void ShowQuest(OccstageupStageInfo setpInfo)
    {
        // These flags split the two views: with CurrPlayerStage 2, opening stage 1 hides the quest
        // area and shows the completion frame, while stage 2 or 3 shows the buttons and hides the
        // frame.
        btnMove.SetActive(CurrPlayerStage <= wantOpenStage);
        btnFindWay.SetActive(CurrPlayerStage <= wantOpenStage);
        btnGetQuest.SetActive(CurrPlayerStage <= wantOpenStage);
        btnFlash.SetActive(CurrPlayerStage <= wantOpenStage);
        btnStage.SetActive(CurrPlayerStage <= wantOpenStage);
        objFunction.SetActive(CurrPlayerStage <= wantOpenStage);
        labFramelab.gameObject.SetActive(CurrPlayerStage > wantOpenStage);
        ObjDacheng.SetActive(CurrPlayerStage > wantOpenStage);
        labSuccess.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530818), wantOpenStage);
        labSuccess.gameObject.SetActive(CurrPlayerStage > wantOpenStage);
        // The stage label moves up to y 257 in the completed view and sits at y 190 when the quest
        // area is shown.
        labStage.transform.localPosition = CurrPlayerStage > wantOpenStage ? new Vector3(312f, 257f, 0f) : new Vector3(312f, 190f, 0f);

        // This text (step count and last step name) remains only in the completed view; the quest
        // branch below replaces it with the player's current step.
        labStage.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530820), setpInfo.occstageupStepList.Count, setpInfo.GetLastStepName());
        OccstageupStageModel omodel = setpInfo.GetMyModel();
        models.ShowModel(omodel.mID, omodel.PosY, omodel.fScale, 0f, 8, 180f, false);
        //可以接的主线或者支线
        checkQuest = null;
        if (CurrPlayerStage <= wantOpenStage)    //还没有到完美主线任务阶段
        {
            //任务进行中
            for (int i = 0; i < UnitySingleton<QuestManager>.Instance.NowQuestList.Count; i++)
            {
                if (UnitySingleton<QuestManager>.Instance.NowQuestList[i].m_nQuestType == EQuestType.QUESTTYPE_JOB)
                {
                    checkQuest = UnitySingleton<QuestManager>.Instance.NowQuestList[i];
                    btnGetQuest.SetActive(false);
                    btnMove.SetActive(true);
                    btnFindWay.SetActive(true);
                    break;
                }
            }
            //可以接的任务
            if (checkQuest == null)
            {
                // Rebuilds QuestCanGetList before it is read; the first job entry is turned into a
                // Quest so the rest of the method treats both sources alike.
                UnitySingleton<QuestManager>.Instance.GetCanGetList();
                for (int i = 0; i < UnitySingleton<QuestManager>.Instance.QuestCanGetList.Count; i++)
                {
                    if (UnitySingleton<QuestManager>.Instance.QuestCanGetList[i].nQuestType == EQuestType.QUESTTYPE_JOB)
                    {
                        checkQuest = UnitySingleton<QuestManager>.Instance.NpcQuestInfoToQuest(UnitySingleton<QuestManager>.Instance.QuestCanGetList[i]);
                        btnMove.SetActive(false);
                        btnFindWay.SetActive(false);
                        btnGetQuest.SetActive(true);
                        break;
                    }
                }
            }
            uint goodsNum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(UnitySingleton<DataManager>.Instance.transferInfo.goodsName);
            labFNum.text = goodsNum.ToString();
            // The stored step reads 0 before any step is taken; it is raised to 1 so
            // GetStepInfoByID gets a step id of at least 1.
            pStageCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("OccStageStep");
            if (pStageCount == 0)
                pStageCount = 1;
            OccstageupStepInfo stepInfo = setpInfo.GetStepInfoByID(pStageCount);
            labStage.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530820), pStageCount, UnitySingleton<DataManager>.Instance.GetString(stepInfo.nameDes));
            // With no job quest, accepted or available, the window closes, after the step label
            // and item count have already been updated.
            if (checkQuest == null)
            {
                Hide();
                return;
            }
            //任务标题
            labTitle.text = UnitySingleton<DataManager>.Instance.GetString(checkQuest.m_nQuestName);

            // All six lines are hidden first so lines from a previously drawn quest do not stay
            // visible.
            for (int i = 0; i < 6; ++i)
            {
                distList[i].gameObject.SetActive(false);
            }

            curGroupID = checkQuest.GroupID;
            curQuestID = checkQuest.m_nQuestID;

            // Not yet accepted: the line shows the unaccepted text and the NPC that gives the
            // quest; the NPC name and numeric state are encoded into the label object's name, and
            // the name is kept in findName for Move.
            if (checkQuest.mQuestState == EQuestState.QUEST_STATE_NONE)
            {
                distList[0].text = UnitySingleton<DataManager>.Instance.GetString(checkQuest.m_nUnAcceptdist);
                string findName = UnitySingleton<QuestManager>.Instance.FindQuestNpcGet(curQuestID, curGroupID);
                this.findName = findName;
                string name = findName.ToString();
                distList[0].gameObject.name = "LabelFind_" + name + "_" + (int)checkQuest.mQuestState;
                distList[0].gameObject.SetActive(true);
            }
            else if (checkQuest.mQuestState == EQuestState.QUEST_STATE_CANDILIVER)
            {
                distList[0].text = UnitySingleton<DataManager>.Instance.GetString(checkQuest.m_nCandiliverdist);
                string findName = UnitySingleton<QuestManager>.Instance.FindQuestNpcSend(curQuestID, curGroupID);
                this.findName = findName;
                string name = findName.ToString();
                distList[0].gameObject.name = "LabelFind_" + name + "_" + (int)checkQuest.mQuestState;
                distList[0].gameObject.SetActive(true);
            }
            else if (checkQuest.m_mQuestVariable.Count == 0)
            {
                distList[0].text = UnitySingleton<DataManager>.Instance.GetString(checkQuest.m_nCandiliverdist);
                distList[0].gameObject.name = "Label_Dist" + checkQuest.m_nCandiliverdist;
                distList[0].gameObject.SetActive(true);
            }
            else
            {
                int i = 0;
                foreach (QuestVariable currentVar in checkQuest.m_mQuestVariable.Values)
                {
                    if (currentVar.m_nFinalValue > 0)
                    {
                        distList[i].text = UnitySingleton<DataManager>.Instance.GetString(currentVar.m_nVarDesc);
                        // Progress appears as current over target, for example "(1 / 3 )".
                        distList[i].text += "(" + currentVar.m_nCurrentValue + " / " + currentVar.m_nFinalValue + " )";
                        distList[i].gameObject.name = "Label_Dist" + currentVar.m_nVarDesc;
                        distList[i].gameObject.SetActive(true);
                    }
                    i++;
                }
                // Move then travels to the first goal not yet reached.
                findName = getKeyQuestString(checkQuest);
            }
        }
    }

    /// <summary>
    /// Returns GetOldName of the first variable whose target is above 0 and differs from its
    /// current value, or an empty string when every target is met. Example: targets 5 and 3 with
    /// current values 5 and 1 give the second variable's name.
    /// </summary>
    private string getKeyQuestString(Quest quest)
    {
        foreach (QuestVariable currentVar in quest.m_mQuestVariable.Values)
        {
            if (currentVar.m_nFinalValue > 0 && currentVar.m_nFinalValue != currentVar.m_nCurrentValue)
            {
                return UnitySingleton<DataManager>.Instance.GetOldName(currentVar.m_nVarDesc);
            }
        }
        return string.Empty;
    }
    #endregion

    #region Move
    public void FindWay()
    {
        Quest questByID = UnitySingleton<QuestManager>.Instance.GetQuestByID(curQuestID, curGroupID);
        int npcId = 0;
        // For group 306 quests 4 and 5, a FindRole call with a fixed target name is issued before
        // the general path-finding call.
        if ((curGroupID == 306 && curQuestID == 4) || (curGroupID == 306 && curQuestID == 5))
        {
            UnitySingleton<PlayerManager>.Instance.MainPlayer.FindRole("1001冰原秃鹫", 100, curGroupID, curQuestID, EQuestState.QUEST_STATE_DOING);

        }

        // npcId is passed by ref and not read afterwards here; the window closes once path-finding
        // is started.
        QuestManager.QuestFindWay(curGroupID, curQuestID, ref npcId, EQuestState.NULL, questByID);
        Hide();
    }

    /// <summary>
    /// Checks run in order and each failure returns early: a player below the quest level gets tip
    /// 530513, carriage quests show message 150410, and an adventure quest not yet accepted does
    /// nothing. Unlike FindWay, the window stays open.
    /// </summary>
    public void Move()
    {
        if (checkQuest.m_nQuestLevel > UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(530513));
            return;
        }

        if (checkQuest.m_nQuestType == EQuestType.QUESTTYPE_CARRIAGE)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 150410);
            return;
        }
        if (checkQuest.m_nQuestType == EQuestType.QUESTTYPE_ADVENTURE)
        {
            if (checkQuest.mQuestState == EQuestState.QUEST_STATE_NONE)
                return;
        }
        if ((curGroupID == 306 && curQuestID == 4) || (curGroupID == 306 && curQuestID == 5))
        {
            findName = "1001冰原秃鹫";
        }


        // An empty target name means Move does nothing further.
        if (!string.IsNullOrEmpty(findName))
        {
            PosItem npcPos = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo(findName);
            // When the target map's type is 101 and the current map's is not, the target map is
            // stored and a confirm tip with the map name is shown under EnterRoom instead of
            // transferring; every other case transfers straight to the named target.
            if (UnitySingleton<SceneManager>.Instance.GetMapType(npcPos.mapid) == 101 && UnitySingleton<SceneManager>.Instance.GetMapType((int)SceneManager.CurMapID) != 101)
            {
                UnitySingleton<PlayerManager>.Instance.MainPlayer.tragetquest.SetTargetMap(npcPos.mapid);
                string tips = string.Format(UnitySingleton<DataManager>.Instance.GetString(150368),
                    UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName(npcPos.mapid)));

                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, tips, MessageDisposType.EnterRoom);
            }
            else
            {
                TransferManager.Transfer_Quest(findName);
            }
        }

    }
    #endregion

    /// <summary>
    /// At most one of the three detail panels shows, tested in the order bSkill, bNatureNum,
    /// bProperty; when none equals 1, all stay hidden and the description stays empty.
    /// </summary>
    private void ShowDetailsInfo(OccstageupStageInfo stepInfo)
    {
        //Type型，skill和propertynum和nature三个中的一个
        objSkill.SetActive(false);
        objPropertyNum.SetActive(false);
        objNature.SetActive(false);
        labAwakeDes.text = string.Empty;
        // Before/after titles use the occupation name at stage minus one and at the stage; for
        // stage 2 these are the names for stages 1 and 2.
        labChBefore.text = Occupation.GetOccName(UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation, (byte)(stepInfo.Stage - 1)); //转化名称
        labChAfter.text = Occupation.GetOccName(UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation, (byte)(stepInfo.Stage));    //转化名称
        if (stepInfo.bSkill == 1)
        {
            objSkill.SetActive(true);
            labAwakeDes.text = UnitySingleton<DataManager>.Instance.GetString(stepInfo.myDesLab());
            OccstageupStageSkill skillInfo = stepInfo.GetMySkill();
            objSkill.transform.FindChild("Skill_Befo/sprIcon").GetComponent<UISprite>().spriteName = UnitySingleton<DataManager>.Instance.GetSkillByID(skillInfo.BeforeID).IconName;//skill Befor
            // The before and after skill ids are kept in fields next to the icons.
            SkillBefore = skillInfo.BeforeID;
            objSkill.transform.FindChild("Skill_After/sprIcon").GetComponent<UISprite>().spriteName = UnitySingleton<DataManager>.Instance.GetSkillByID(skillInfo.AfterID).IconName; //skill After
            SkillAfter = skillInfo.AfterID;
        }
        else if (stepInfo.bNatureNum == 1)
        {
            objPropertyNum.SetActive(true);
            labAwakeDes.text = UnitySingleton<DataManager>.Instance.GetString(stepInfo.myDesLab());

        }
        else if (stepInfo.bProperty == 1)
        {
            objNature.SetActive(true);
            UILabel labNatureL = objNature.transform.FindChild("LabFinL").GetComponent<UILabel>();
            UILabel labNatureR = objNature.transform.FindChild("LabFinR").GetComponent<UILabel>();

            UILabel labCurrentN = objNature.transform.FindChild("LabCurrN").GetComponent<UILabel>();

            UILabel labCurrentv = objNature.transform.FindChild("LabCurrV").GetComponent<UILabel>();
            UILabel labNextv = objNature.transform.FindChild("LabNextV").GetComponent<UILabel>();

            List<OccstageupStepProp> stepProp = stepInfo.GetlastStepProp();
            string cnamel = string.Empty;
            string cnamer = string.Empty;
            // Names and values are joined with newlines into parallel columns: props A=10 and B=20
            // give "A\nB" and "10\n20". The labels are assigned inside the loop, so an empty list
            // leaves their previous text.
            for (int i = 0; i < stepProp.Count; ++i)
            {
                if (string.IsNullOrEmpty(cnamel) == false)
                    cnamel += "\n";
                cnamel += UnitySingleton<DataManager>.Instance.GetAddtionProName(stepProp[i].proIndex);

                if (string.IsNullOrEmpty(cnamer) == false)
                    cnamer += "\n";
                cnamer += stepProp[i].Value.ToString();

                labNatureL.text = cnamel;
                labNatureR.text = cnamer;
                labCurrentN.text = cnamel;
            }
            // Current-versus-next comparison for a stage still in progress; the completed view
            // shows only the final values.
            if (CurrPlayerStage <= wantOpenStage)
            {
                objNature.transform.FindChild("frame/_lab2").localPosition = new Vector3(424.4f, -144f, 0f);
                objNature.transform.FindChild("frame/_lab3").gameObject.SetActive(true);
                labCurrentv.transform.localPosition = new Vector3(424.4f, -217.8f, 0f);
                labNextv.gameObject.SetActive(true);
                // This reads the raw step without the 0 to 1 adjustment ShowQuest makes; at 0 or 1
                // the current values show as three zero lines, however many properties the step
                // has.
                int playerStage = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("OccStageStep");
                string currprop;
                if (playerStage <= 1)
                {
                    labCurrentv.text = "0\n0\n0";
                }
                else
                {
                    currprop = string.Empty;

                    List<OccstageupStepProp> lastStepProp = stepInfo.GetStepInfoByID(playerStage).StepPropList;
                    for (int i = 0; i < lastStepProp.Count; ++i)
                    {
                        if (string.IsNullOrEmpty(currprop) == false)
                            currprop += "\n";
                        currprop += lastStepProp[i].Value.ToString();

                        labCurrentv.text = currprop;
                    }
                    currprop = string.Empty;
                }

                string nextpro = string.Empty;
                // Next values come from the step after the player's step, so at step 0 they are
                // step 1's values.
                List<OccstageupStepProp> nextStepPro = stepInfo.GetStepInfoByID(playerStage + 1).StepPropList;

                for (int i = 0; i < nextStepPro.Count; ++i)
                {
                    if (string.IsNullOrEmpty(nextpro) == false)
                        nextpro += "\n";
                    nextpro += nextStepPro[i].Value.ToString();

                    labNextv.text = nextpro;
                }
            }
            else
            {
                objNature.transform.FindChild("frame/_lab2").localPosition = new Vector3(456f, -144f, 0f);
                objNature.transform.FindChild("frame/_lab3").gameObject.SetActive(false);
                labCurrentv.transform.localPosition = new Vector3(456f, -217.8f, 0f);
                // In the completed view the current column shows the last step's values built
                // above.
                labCurrentv.text = cnamer;
                labNextv.gameObject.SetActive(false);
            }

            cnamel = string.Empty;
            cnamer = string.Empty;
        }
    }

    #region Hide
    public override void Hide()
    {
        base.Hide();
    }

    #endregion

    #region MessageClallBack
    /// <summary>
    /// Only the OK button of the FlashAwake dialog acts; other dialogs and buttons are ignored.
    /// </summary>
    private void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (Event == EBtnType.OK)
        {
            switch (messageType)
            {
                case MessageDisposType.FlashAwake:
                    SendFlash();
                    break;
            }
        }
    }

    ///发送刷新协议
    private void SendFlash()
    {
        // Compares the gem balance with GemNum from FlashAwake; enough sends the stage-up request
        // with no payload, otherwise a not-enough-goods tip is shown for the index
        // GetCurrencyGoodsIndex returns.
        if (GameCurrency.GetCurrencyEnough(EMoneyList.EML_GEM, GemNum))
        {
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(new MSGC2S_MISC_OCCSTAGE_UP()));
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip((GoodsSystem.MoneyIndex)GameCurrency.GetCurrencyGoodsIndex(52));
        }
    }
    #endregion

    #region eatclick
    //刷新
    private void FlashAwake()
    {
        // The cost is read and stored before the dialog opens, and the dialog's callback is
        // OnMessageEvent, which leads to SendFlash.
        GemNum = UnitySingleton<DataManager>.Instance.GetFlashCurrencyNum();
        UnitySingleton<UIManager>.Instance.ShowMyMessageTip(
            MessageTipType.MessageCanel,
            string.Format(UnitySingleton<DataManager>.Instance.GetString(530827), GemNum),
            MessageDisposType.FlashAwake,
            OnMessageEvent);
    }

    /// <summary>
    /// Static map from button object name to an action index, built once on the first click and
    /// shared by all instances.
    /// </summary>
    private static Dictionary<string, int> kg;

    public void _OnClick(string name)
    {
        // Null names and names not in kg are ignored.
        if (name == null)
            return;

        if (kg == null)
        {
            kg = new Dictionary<string, int>(6)
            {   {"Btn_GetQuest",   0},
                {"Btn_Flash",      1},
                {"Btn_Stage",      2},
                {"Btn_Awake1",      3},
                {"Btn_Awake2",      4},
                {"Btn_Awake3",      5},
            };
        }

        int n;
        if (kg.TryGetValue(name, out n))
        {
            switch (n)
            {
                case 0:  //领取任务(提示领取阶段领取任务)
                    // Sends the step request with no payload and closes the window.
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(new MSGC2S_MISC_OCCSTAGE_STEP()));
                    Hide();
                    break;
                case 1:  //刷新章节
                    FlashAwake();
                    break;
                case 2:  //开阶段信息
                    // The static wantStage is set before opening so UIAwakeStage can read which
                    // stage this window shows.
                    UIAwakeStage.wantStage = wantOpenStage;
                    UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIAwakeStage);
                    break;
                case 3:   //章节1
                    // Each tab goes through ShowByStage, so clicking the tab already shown does
                    // nothing.
                    ShowByStage(1);
                    break;
                case 4:   //章节2
                    ShowByStage(2);
                    break;
                case 5:   //章节3
                    ShowByStage(3);
                    break;

            }
        }
    }
    #endregion
    void FixedUpdate()
    {
        // Another component sets the flag (a new step). The shown stage is cleared, so the stage
        // is shown again even when it is unchanged.
        if (bRefresh)
        {
            bRefresh = false;
            wantOpenStage = -1;
            // Redraws CurrPlayerStage rather than any tab the player picked, and CurrPlayerStage
            // itself is only recomputed in Show.
            ShowByStage(CurrPlayerStage);
        }
    }
}
