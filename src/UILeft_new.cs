/*
 * Drives a left-side HUD window that shows one of several panels depending on the server scene
 * type: a quest tracker list, a team roster, a room target panel with a graded score countdown, or
 * a special-map panel with a Nuqi slider and exit countdown. Other code requests work by setting
 * static flags or calling public methods. FixedUpdate drains those flags, runs a one-second tick
 * for the timers, and applies deferred quest-list rebuilds and panel repositioning. Quest rows are
 * pooled Item_questLeft clones, filled from QuestManager data. Clicks arrive in OnClick by
 * GameObject name, and the quest row name carries the type, state, group and quest id that OnClick
 * parses back. InitUI must run before Show, because every cached reference is found in Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Games.GlobeDefine;

public class UILeft_new : UIWindow
{
	/// <summary>
	/// Guards Init so the hierarchy lookups run only once, even if InitUI is called again.
	/// </summary>
	private bool bInit = false;

	private TweenPosition tweenP;

	private GameObject objQuest;
	private Transform questCheck;
	private UIPanel panel_Quest;
	private UIScrollView myScrollV;
	private UIGrid gridQuest;
	private GameObject itemQuest;
	private UIToggle toggleQuest;
	private UIToggle toggleTeam;
	private UILabel labQBtn;
	private UILabel labTBtn;
	private GameObject obj100Effect;

	private GameObject objzhuXianEffect;
    private ParticleSystem zhuXianEndEffect;
	/// <summary>
	/// Static so other code can request the main-quest fly effect; FixedUpdate plays it and clears
	/// the flag.
	/// </summary>
	public static bool bZhuXianAdd = false;
	private TweenPosition tp;
	private Transform LeftQueEffectTo;
	private Transform LeftQueEffectFrom;

	private Transform PlotInfo;

	private UISprite plotBG;
	private UILabel plotTyp;
	private UILabel plotNam;
	private UISlider plotSlid;
	private UILabel plotSdes;
	/// <summary>
	/// Elder scroll id set by ShowElderInfo; a click on PlotInfo opens this id, and Hide resets it
	/// to 0.
	/// </summary>
	private uint CurrElderID = 0;
	/// <summary>
	/// Row pool in the same order as the grid children. CreateItem only ever grows it, and
	/// UpdateQuest hides rows beyond showList.Count.
	/// </summary>
	private List<Item_questLeft> itemQuestList = new List<Item_questLeft>();
	/// <summary>
	/// Rebuilt by SetShowList. After UpdateQuest, index i here matches row i in itemQuestList, and
	/// UpOneQuestVariable relies on that.
	/// </summary>
	private List<Quest> showList = new List<Quest>();

	private GameObject QuestBtnList;

	private GameObject objTeam;
	/// <summary>
	/// Four fixed slots, filled by SetTeam and SetTeamAddInfo by member position.
	/// </summary>
	private GameObject[] itemTeam = new GameObject[4];
	private GameObject item_Info;
	private GameObject item_No;
	private GameObject item_Add;
	private GameObject btnLikiDuiwu;
	private UISprite[] item_AddPlayer = new UISprite[4];
	private UILabel labExAdd;
	private bool leaveShow = true;

	private GameObject inviteRedTip;

	private UIMagicLeft uimagic;
	private GameObject objTarget;
	private UILabel labRoomName;
	private UILabel labRoomTip1;
	private UILabel labRoomTip2;
	/// <summary>
	/// Last stage passed to SetRoomStage; when the stage changes, DataManager's room target string
	/// and number are cleared.
	/// </summary>
	private int curRoomState = 0;

	/// <summary>
	/// True when the current map shows a target countdown; the quest panel, team panel and tab
	/// buttons are then hidden.
	/// </summary>
	private bool bShowTarget = false;

	private GameObject Btn_quest;
	private GameObject Btn_team;

	private GameObject evaluate;
	private UISprite evaScore;
	private UILabel labEavTime;

	/// <summary>
	/// Passed by ref to QuestManager.QuestFindWay on each quest click; Hide resets it to 0.
	/// </summary>
	private int targetNum = 0;

	/// <summary>
	/// Counts down by the physics step; when it reaches about zero FixedUpdate runs the one-second
	/// tick for the room and Xuwu timers and refills it to 1.
	/// </summary>
	private float useTime = 1f;
	/// <summary>
	/// Separate one-second accumulator for the grade countdown; it only runs while bUpdateEndTime
	/// is set.
	/// </summary>
	private float updatetime = 1f;
	/// <summary>
	/// 0 after Hide or InitUI, 1 when the quest tab is shown, 2 when the team tab is shown.
	/// ShowQuest and ShowTeam compare against it to spot a repeat selection.
	/// </summary>
	private int showType = 0;
	/// <summary>
	/// Set by ShowSpecialInfo when the map defines special labels; it keeps the quest panel hidden
	/// and changes the quest button text.
	/// </summary>
	private bool bXuwu = false;
	private GameObject objXuwu;
	private GameObject objXuwuNuqi;
	private GameObject objXuwuEffect;
	private UILabel Lab_Top;
	private UILabel Lab_Bottom;
	private GameObject XuwuBg2;
	private UISlider slider;
	private UILabel sliDes;
	private GameObject XuwuCdtObj;
	private UILabel XuwuCdtLab;
	/// <summary>
	/// Armed by XuwuCDT; UpdateXuwuTIme counts XuwuLastTime down once per second while this is
	/// true.
	/// </summary>
	private bool bTuichuXuwu = false;
	private int XuwuLastTime = 0;

	/// <summary>
	/// Set by UpdatePanel and consumed by the next FixedUpdate, which moves the quest panel to
	/// match whether PlotInfo will be visible.
	/// </summary>
	private bool bDriveOne = false;
	private bool bDriveTwo = false;
	private bool bDriveThree = false;

	private GameObject sFlyScore;
	private UISprite sFlyScSprite;
	private UILabel sFlyScLab;
	private TweenPosition sTp;
	private ParticleSystem objEffect;

	/// <summary>
	/// Static request from other code to play the score fly-in; FixedUpdate clears it.
	/// </summary>
	public static bool plCurrScore = false;
	/// <summary>
	/// True while the score fly animation runs. It keeps the evaluate panel hidden at grade 5 until
	/// HideFly clears it.
	/// </summary>
	private bool bSetfalse = false;

	/// <summary>
	/// Last main-type quest in the sorted showList; NowJQQuest below is the last elder-type quest.
	/// UpdateQuest recomputes both.
	/// </summary>
	private Quest NowZXQuest = null;
	private Quest NowJQQuest = null;

	/// <summary>
	/// Deferred rebuild request set by SetUpdateQuset; FixedUpdate runs UpdateQuest and clears it.
	/// </summary>
	private bool up_questinfo = false;
	/// <summary>
	/// Holds the quest only for the duration of SetUpOneQuestVariable.
	/// </summary>
	private Quest ChgeQuest;

	/// <summary>
	/// Current score grade: 1 to 5 map to D to S in GetSprName and GetScoreName, and 0 means no
	/// grade.
	/// </summary>
	public static int RoomStage = 0;
	/// <summary>
	/// Seconds left before the grade drops; FixedUpdate decrements it once per second.
	/// </summary>
	public static int countdown;
	private bool bUpdateEndTime = false;

	public static bool bEndRoomTime = false;
	public static bool bRoomScore = false;
	/// <summary>
	/// RoomLastTime is counted down by UpdateRoomTIme while roomTimeGo is set. ShowServerTypeUI
	/// clears these fields in default and family scenes.
	/// </summary>
	private string strRoomTimeStr = string.Empty;
	private int RoomLastTime = 0;
	private bool roomTimeGo = false;

	private GameObject objElder;
	private GameObject objElderPos;
	private GameObject objElderFly;
	private TweenPosition tpElder;
	private UISprite spElder;
	/// <summary>
	/// True while the elder model fly animation plays; it keeps the static elder icon hidden.
	/// </summary>
	public static bool PlayElderEffect = false;
	public static bool up_start_elder_effect = false;
	public static bool up_elder_show = false;
	/// <summary>
	/// Spin component on the elder model holder: Fly1 enables it and Fly2 disables it.
	/// </summary>
	Spin sp;

	/// <summary>
	/// Runs deferred work on this object each physics step, so requests made elsewhere through
	/// static flags or the up_/bDrive fields take effect here. The blocks run in source order:
	/// panel repositioning before the quest rebuild, and the elder action before the elder icon
	/// refresh.
	/// </summary>
	void FixedUpdate()
	{
		// Score fly-in: the evaluate panel is hidden at grade 5 while the card flies, and HideFly
		// shows it again.
		if (plCurrScore) {
			plCurrScore = false;
			bSetfalse = true;
			if (RoomStage == 5)
				evaluate.SetActive(false);
			
			SetFlyValue();
			FlyOne();
		}

		if (bZhuXianAdd) {
			bZhuXianAdd = false;
			FlyEffect();
		}

		// Time.deltaTime inside FixedUpdate is the fixed step. With a 0.02 s step, about 50 steps
		// take useTime from 1 to the tick threshold.
		useTime -= Time.deltaTime;
		if (bDriveOne) {
			bDriveOne = false;
			HidePlotInfoObj();
		}
		if (bDriveTwo) {
			bDriveTwo = false;
			// The panel sits at y 110.3 when the elder quest has no scroll, because PlotInfo is
			// hidden, and at y 27 to leave room for PlotInfo. These are the same positions
			// HidePlotInfoObj and ShowElderInfo use.
			QusetScrolllist ElderTwo = UnitySingleton<QuestManager>.Instance.CheckScrListHaveQuest (NowJQQuest.GroupID);
			panel_Quest.transform.localPosition = (ElderTwo == null) ? new Vector3 (148f, 110.3f, 0f) : new Vector3 (148f, 27f, 0f);
			panel_Quest.clipOffset = Vector2.zero;
		}
		if (bDriveThree) {
			bDriveThree = false;
			QusetScrolllist ElderThree = UnitySingleton<QuestManager>.Instance.CheckScrListHaveQuest (NowZXQuest.GroupID);
			panel_Quest.transform.localPosition = (ElderThree == null) ? new Vector3 (148f, 110.3f, 0f) : new Vector3 (148f, 27f, 0f);
			panel_Quest.clipOffset = Vector2.zero;	
		}

		if (useTime <= 0.01f) {
			useTime = 1f;
			UpdateRoomTIme();	
			UpdateXuwuTIme();
		}
		if (up_questinfo) {
			UpdateQuest ();
			up_questinfo = false;
		}
		// Grade countdown: when countdown reaches 0 the grade drops by one (for example 4/A to
		// 3/B). The new grade then flies in, and ShowRoomScoreDes looks up the end time of that
		// next grade.
		if (bUpdateEndTime) {
			updatetime -= Time.deltaTime;
			if (updatetime < 0.01f) {
				updatetime = 1f;
				countdown--;
				_ShowLab();
				if (countdown <= 0) {
					bUpdateEndTime = false;
					RoomStage--;
					SetFlyValue();
					FlyOne();
					ShowRoomScoreDes();
				}
			}
		}

		// External end-of-room signal: the countdown stops and evaluate shows the fixed end text.
		if (bEndRoomTime) {
			bEndRoomTime = false;
			bUpdateEndTime = false;
			evaluate.SetActive(true);
			labEavTime.text = UnitySingleton<DataManager>.Instance.GetString(531076);
		}

		// External score update: ShowRoomScore reads the grade from DataManager before the fly-in
		// uses it.
		if (bRoomScore) {
			bRoomScore = false;
			ShowRoomScore();
			bSetfalse = true;
			if (RoomStage == 5)
				evaluate.SetActive(false);

			SetFlyValue();
			FlyOne();
		}

		// UpdateElderAction sets up_elder_show, and the check below follows in the same step, so
		// the icon is refreshed right away.
		if (up_start_elder_effect) {
			UpdateElderAction();
			up_start_elder_effect = false;
		}
		if (up_elder_show) {
			UpdateElderShow();
			up_elder_show = false;
		}
	}

	/// <summary>
	/// Re-runs the scene-specific layout every time the window is shown.
	/// </summary>
	public override void Show ()
	{
		base.Show ();
		ShowServerTypeUI();
	}

	/// <summary>
	/// Resetting showType to 0 makes the next ShowQuest request a full list rebuild.
	/// </summary>
	public override void Hide ()
	{
		CurrElderID = 0;
		leaveShow = false;
		targetNum = 0;
		showType = 0;
		base.Hide ();
	}

	/// <summary>
	/// Caches references, then starts hidden by calling base.Hide directly, so this class's Hide
	/// resets are skipped.
	/// </summary>
	public override void InitUI ()
	{
		Init ();
		showType = 0;
		ShowInviteRedTips();
		base.InitUI ();
		base.Hide ();
		
	}

	/// <summary>
	/// Every reference comes from a fixed child path. If a child is renamed, FindChild returns null
	/// and the following .gameObject or GetComponent call throws.
	/// </summary>
	private void Init()
	{
		if (bInit)
			return;
		bInit = true;
		objQuest = transform.FindChild ("Quest").gameObject;

		Btn_quest = transform.FindChild ("Btn_quest").gameObject;
		Btn_team = transform.FindChild ("Btn_team").gameObject;
		evaluate = transform.FindChild ("evaluate").gameObject;
		evaScore = evaluate.transform.FindChild ("Score").GetComponent<UISprite> ();
		labEavTime = evaluate.transform.FindChild ("Lab_CultDown").GetComponent<UILabel> ();
	
		// Item_Quest is the template that CreateItem clones into Grid_Quest.
		gridQuest = objQuest.transform.FindChild ("Panel_Quest/Grid_Quest").GetComponent<UIGrid> ();
		itemQuest = objQuest.transform.FindChild ("Panel_Quest/Item_Quest").gameObject;

		objTeam = transform.FindChild ("Panel_Team").gameObject;
		objTarget = transform.FindChild ("Panel_Room").gameObject;
		labRoomName = objTarget.transform.FindChild ("Lab_name").GetComponent<UILabel> ();
		labRoomTip1 = objTarget.transform.FindChild ("Lab_Top").GetComponent<UILabel> ();
		labRoomTip2 = objTarget.transform.FindChild ("Lab_Bottom").GetComponent<UILabel> ();

		QuestBtnList = transform.FindChild ("QuestBtnList").gameObject;

		toggleQuest = transform.FindChild ("Btn_quest").GetComponent<UIToggle> ();
		toggleTeam = transform.FindChild ("Btn_team").GetComponent<UIToggle> ();

		labQBtn = transform.FindChild ("Btn_quest/Label").GetComponent<UILabel>();
		labTBtn = transform.FindChild ("Btn_team/Label").GetComponent<UILabel>();

		panel_Quest = objQuest.transform.FindChild ("Panel_Quest").GetComponent<UIPanel> ();
		myScrollV = objQuest.transform.FindChild ("Panel_Quest").GetComponent<UIScrollView> ();
		uimagic = transform.FindChild ("UIMagic").GetComponent<UIMagicLeft> ();
		obj100Effect = transform.FindChild("Quest/Effect").gameObject;

		objzhuXianEffect = transform.FindChild("Quest/Effect_daruguangdian").gameObject;
        zhuXianEndEffect = transform.FindChild("Quest/shantiao").GetComponent<ParticleSystem>();
		tp = objzhuXianEffect.transform.GetComponent<TweenPosition>();

		PlotInfo = transform.FindChild("Quest/PlotInfo");

		plotBG = PlotInfo.transform.FindChild("targetBG").GetComponent<UISprite>();
		plotTyp = PlotInfo.transform.FindChild("Label_Type").GetComponent<UILabel>();
		plotNam = PlotInfo.transform.FindChild("Label_Name").GetComponent<UILabel>();
		plotSlid = PlotInfo.transform.FindChild("target_Slider").GetComponent<UISlider>();
		// Target point of the main-quest fly effect; FlyEffect adds an offset to its local
		// position.
		LeftQueEffectTo = plotSlid.transform.FindChild("LeftQueEffectTo");
		plotSdes = PlotInfo.transform.FindChild("target_Slider/Reduced_value").GetComponent<UILabel>();


		item_Info = objTeam.transform.FindChild ("Item_Info").gameObject;
		item_No = objTeam.transform.FindChild ("Item_No").gameObject;
		item_Add = objTeam.transform.FindChild ("Item_Add").gameObject;
		btnLikiDuiwu = objTeam.transform.FindChild ("Btn_LikiDuiwu").gameObject;

		inviteRedTip = transform.FindChild("Btn_team/RedTips").gameObject;
	
		objXuwu = transform.FindChild ("Panel_Xuwu").gameObject;
		Lab_Top = objXuwu.transform.FindChild ("Lab_Top").GetComponent<UILabel> ();
		Lab_Bottom = objXuwu.transform.FindChild ("Lab_Bottom").GetComponent<UILabel> ();
		XuwuBg2 = objXuwu.transform.FindChild ("bg2").gameObject;
		objXuwuNuqi = transform.FindChild ("Panel_XuwuNuqi").gameObject;
		slider = objXuwuNuqi.transform.FindChild ("Slider").GetComponent<UISlider> ();
		sliDes = slider.transform.FindChild ("Reduced_value").GetComponent<UILabel> ();
		XuwuCdtObj = objXuwuNuqi.transform.FindChild ("countdown").gameObject;
		objXuwuEffect = objXuwuNuqi.transform.FindChild ("Effect").gameObject;
		XuwuCdtLab = XuwuCdtObj.transform.FindChild ("Lab_Top").GetComponent<UILabel> ();

		sFlyScore = transform.FindChild ("FlyeScore").gameObject;
		sFlyScSprite = sFlyScore.transform.FindChild ("Score").GetComponent<UISprite> ();
		sFlyScLab = sFlyScore.transform.FindChild ("Lab_CultDown").GetComponent<UILabel> ();
		sTp = transform.FindChild ("FlyeScore").GetComponent<TweenPosition> ();
		objEffect = transform.FindChild("ScoreEffect").GetComponent<ParticleSystem>();

		
		// Expects children Item_Team1 to Item_Team4 under Item_Info and Player1 to Player4 under
		// Item_Add.
		for (int i = 0; i < 4; i++) {
			itemTeam[i] = item_Info.transform.FindChild ("Item_Team" + (i + 1).ToString ()).gameObject;
			item_AddPlayer[i] = item_Add.transform.FindChild ("Player" + (i + 1).ToString ()).GetComponent<UISprite>();
		}
		labExAdd = item_Add.transform.FindChild ("Label_ExAdd").GetComponent<UILabel> ();
		tweenP = transform.GetComponent<TweenPosition> ();
		// Disabled so the window tween does not play on its own.
		tweenP.enabled = false;

		objElder = objTarget.transform.FindChild ("elder").gameObject;
		spElder = objTarget.transform.FindChild ("elder/icon").GetComponent<UISprite> ();

		objElderPos = objTarget.transform.FindChild ("elderEffect").gameObject;
		tpElder = objTarget.transform.FindChild ("elderEffect/model").GetComponent<TweenPosition> ();
		sp = objTarget.transform.FindChild ("elderEffect/model").GetComponent<Spin> ();
	}

	/// <summary>
	/// Resets every scene-specific panel and timer flag, closes boss-damage windows, then picks the
	/// layout from SceneManager.CurServerSceneType.
	/// </summary>
	public void ShowServerTypeUI()
	{
		evaluate.SetActive (false);
		bUpdateEndTime = false;
		objTarget.SetActive (false);
		objXuwu.SetActive (false);
		objXuwuNuqi.SetActive (false);
		bXuwu = false;
		bTuichuXuwu = false;
		sFlyScore.SetActive(false);

		if (UnitySingleton<UIManager>.Instance.HasThisUI (UI_ID_NAME.UIBossHurt))
			UnitySingleton<UIManager>.Instance.CloseUIByID (UI_ID_NAME.UIBossHurt);
		if (UnitySingleton<UIManager>.Instance.HasThisUI (UI_ID_NAME.UITradeBossHurt))
			UnitySingleton<UIManager>.Instance.CloseUIByID (UI_ID_NAME.UITradeBossHurt);
		if (UnitySingleton<UIManager>.Instance.HasThisUI (UI_ID_NAME.UITreadeWarBlwarkC))
			UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UITreadeWarBlwarkC);
		
		ShowBattleHelp();

		// Hide() does not return, so the rest of the method still configures the panels while the
		// window is hidden.
		if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NEWARENA
		    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_TANKBATTLE
		    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_CRYSTALMARK
		    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_DEVILLACEY
		    || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_TRADEWAR
		    || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_THOUSANDTOWERS
		    ) {
			Hide();
		}

		// Leader war uses UIBossHurt in place of this window: an existing UIBossHurt is
		// reactivated, otherwise it is opened.
		if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_LEADERWAR) {
			if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIBossHurt)) {
				UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIBossHurt).SetActive(true);
			}
			else {
				UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIBossHurt);
			}
			Hide();
		}
		if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_FVE)
		{
			if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UITradeBossHurt))
			{
				UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UITradeBossHurt).SetActive(true);
			}
			else
			{
				UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITradeBossHurt);
			}
			Hide();
		}

		// In copy-like scenes whose map shows a target, the countdown replaces the panels, and the
		// early return skips ShowSpecialInfo, tab selection and UpdatePanel.
		if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NORMALCOPY || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_FVE || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_MAGICPORTAL || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_LOADBALANCE || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_DIMEN || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_SPECIALCOPY) {
			if(UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIGameActive))
				UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIGameActive);

			bShowTarget = UnitySingleton<SceneManager>.Instance.GetMapShowTarget((int)SceneManager.CurMapID);
			if(bShowTarget) {
				Btn_team.SetActive(false);
				objTeam.SetActive (false);
				objQuest.SetActive (false);
				Btn_quest.SetActive (false);

				UnitySingleton<UIManager>.Instance.ShowCountDown();
				return;
			}
		}
		else{
			// Any other scene clears target mode and the challenge room stage.
			bShowTarget = false;
			UnitySingleton<UIManager>.Instance.HideCountDown();
			UnitySingleton<DataManager>.Instance.CurChallRoomStage = 0;
		}

		ShowSpecialInfo();

		if (SceneManager.CurServerSceneType == ServerSceneType.Default || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_FAMILY) {
			strRoomTimeStr = string.Empty;
			RoomLastTime = 0;
			roomTimeGo = false;
		}

		// PVP starts on the team tab; toggleTeam.Set(true) keeps the toggle in step with the
		// panel.
		if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_PVP) {
			toggleTeam.Set(true);
			ShowTeam();
		} else {
			ShowQuest ();
		}
		UpdateTeam();

		// Uses NowZXQuest/NowJQQuest from the most recent UpdateQuest, because the rebuild
		// requested by ShowQuest only runs in a later FixedUpdate.
		UpdatePanel();
	}
	
	/// <summary>
	/// Routes UI clicks by GameObject name: quest rows, team rows, and named buttons.
	/// </summary>
	public void OnClick(string name)
	{
		// Quest row names follow UpdateQuest's ActionDes, "ItemQuest_type_state_group_quest". For
		// example "ItemQuest_1_2_30_1005" gives state 2, group 30 and quest 1005. A malformed name
		// makes int.Parse throw.
		if (name.StartsWith ("ItemQuest") && !name.EndsWith("MoreQuest")) {		
			string[] ss = name.Split('_');
			int groupID = int.Parse(ss[3]);
			int QuestID = int.Parse(ss[4]);
			EQuestState state = (EQuestState)int.Parse(ss[2]);
			Quest q = UnitySingleton<QuestManager>.Instance.GetQuestByID(QuestID, groupID);

			// The check highlight is reparented onto the clicked row at row size 290x65. Toggling
			// it off and on re-enables it under the new parent.
			if(questCheck == null)
				questCheck = transform.FindChild("Quest/check");
			questCheck.parent = gridQuest.transform.FindChild(name).transform;
			questCheck.GetComponent<UISprite> ().width = 290;
			questCheck.GetComponent<UISprite> ().height = 65;
			questCheck.transform.localPosition = new Vector3(147f, 8f, 0f);
			questCheck.transform.localScale = Vector3.one;
			questCheck.gameObject.SetActive(false);
			questCheck.gameObject.SetActive(true);

			// Checks on the held quest q run first, and each one returns. They are tested in
			// order, so the auto hand-in wins over the type-specific windows.
			if(q != null)
			{
				// Sends the hand-in directly with npcID 0 and goodsSelect 0. Bounty quests are
				// excluded here and open their own window below.
				if(q.mQuestState == EQuestState.QUEST_STATE_CANDILIVER && q.m_AutoShellout && q.m_nQuestType != EQuestType.QUESTTYPE_BOUNTY)
				{//自动交任务
					MSGC2S_SHELLOUTQUEST tSend = new MSGC2S_SHELLOUTQUEST();
					tSend.groupID = (uint)q.GroupID;
					tSend.questID = (uint)q.m_nQuestID;
					tSend.npcID = 0;
					tSend.goodsSelect = 0;
					UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(tSend));
					return;
				}
				if(q.m_nQuestType == EQuestType.QUESTTYPE_FAMILYTTable)
				{//家族列表任务
					UIQuest.wantOpenUI = 2;
					UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIQuest);
					return;
				}
				if(q.m_nQuestType == EQuestType.QUESTTYPE_BOUNTY)
				{//悬赏任务
					///处理悬赏任务的点击展示
					UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIXuanShang);
					return;
				}
				if (q.m_nQuestType == EQuestType.QUESTTYPE_TREASURES) {
					if(UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
						UnitySingleton<PlayerManager>.Instance.MainPlayer.SetPlayerTreasureQuest(q.GroupID, q.m_nQuestID);

					UnitySingleton<UIManager>.Instance.Open (UI_ID_NAME.UITreasuresQuest);
					return;
				}
				if(q.m_nQuestType == EQuestType.QUESTTYPE_FAMILY)
				{//家族任务
					// familyDQ is expected in steps of 10 mapped to familyTQ 1 to 7. When they
					// match (for example 30 with 3), isOpen is false and pathfinding starts;
					// otherwise UIQuest opens. An unknown familyDQ also leads to pathfinding.
					int familyID = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("familyDQ");
					int TaskType = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("familyTQ");
					bool isOpen = false;
					switch(familyID)
					{
					case 10:
						isOpen = (TaskType != 1);
						break;
					case 20:
						isOpen = (TaskType != 2);
						break;
					case 30:
						isOpen = (TaskType != 3);
						break;
					case 40:
						isOpen = (TaskType != 4);
						break;
					case 50:
						isOpen = (TaskType != 5);
						break;
					case 60:
						isOpen = (TaskType != 6);
						break;
					case 70:
						isOpen = (TaskType != 7);
						break;
					default:
						isOpen = false;
						break;
					}
					
					if(isOpen)
					{
						UIQuest.wantOpenUI = 2;
						UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIQuest);
						return;
					}
					else
					{
						QuestManager.QuestFindWay(QuestID, groupID, ref targetNum, state, q);
					}
					return;
				}
			}

			// qq is built from the receivable-quest data even when q exists, and the remaining
			// checks all use it without a null check.
			Quest qq = UnitySingleton<QuestManager>.Instance.NpcQuestInfoToQuest(UnitySingleton<QuestManager>.Instance.GetReciveQuest(QuestID, groupID));

			// A job quest clicked before the awakening step opens the awakening window instead.
			if (qq.m_nQuestType == EQuestType.QUESTTYPE_JOB && UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("OccStageStep") == 0) {
				UnitySingleton<UIManager>.Instance.Open (UI_ID_NAME.UIAwakeSystem);
				return;
			}

			// While an elder chapter is tracked, clicking a main quest opens the button list
			// instead of pathfinding.
			if (NowJQQuest != null && qq.m_nQuestType == EQuestType.QUESTTYPE_MAIN) {
				QuestBtnList.SetActive(true);
				return;
			}

			// An unaccepted, level-eligible branch quest opens UIQuest on page 1 with that quest
			// preselected.
			if(q == null && qq.m_nQuestLevel <= UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel && qq.m_nQuestType == EQuestType.QUESTTYPE_BRANCH 
			
				&& qq.mQuestState == EQuestState.QUEST_STATE_NONE) {
				UIQuest.wantOpenUI = 1;
				UIQuest.wantOpenWeiJieQuest = qq;
				UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIQuest);
				return;
			}

			// An unheld carriage quest only continues to pathfinding while active 50 is in
			// SHAS_START; otherwise a tip is shown.
			if(q == null && qq.m_nQuestType == EQuestType.QUESTTYPE_CARRIAGE)
			{
				int nActiveID = 50;
				if(UnitySingleton<ActiveManager>.Instance.GetActiveState(nActiveID) != (int)EServerActiveState.SHAS_START)
				{
					UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(530533));
					return;
				}
			}

			QuestManager.QuestFindWay(QuestID, groupID, ref targetNum, state, q);
		}
		else if (name.StartsWith ("Item_Team") || name == "Item_No") {		
			UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITeamAdmin);
		} 
		else {
			switch(name) {
			case "Btn_LikiDuiwu":
				MSGC2S_LEAVETEAM tMsg = new MSGC2S_LEAVETEAM();
				UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(tMsg));
				break;
			case "bg_null":
			case "bg_team":
				QuestBtnList.SetActive(false);
				break;
			case "Panel_Room":
				// Auto-fight is switched on only in room scenes, but RoomFindRole(true) runs for
				// any click on the room panel.
				if (SceneManager.CurrTypeIsRoom)
					UnitySingleton<PlayerManager>.Instance.MainPlayer.roomAutoFight = true;
				UnitySingleton<DataManager>.Instance.RoomFindRole(true);
				break;
			case "Btn_OPJiezhi":
			case "PlotInfo":
				// PlotInfo uses a taller highlight (80 against 65 for rows) before opening the
				// current elder scroll.
				if(questCheck == null)
					questCheck = transform.FindChild("Quest/check");
				questCheck.parent = transform.FindChild("Quest/PlotInfo").transform;
				questCheck.GetComponent<UISprite> ().width = 290;
				questCheck.GetComponent<UISprite> ().height = 80;
				questCheck.transform.localPosition = new Vector3(147f, 0f, 0f);
				questCheck.transform.localScale = Vector3.one;
				questCheck.gameObject.SetActive(false);
				questCheck.gameObject.SetActive(true);

				QuestBtnList.SetActive(false);
				UIElderScrolls.OpenElderByID(CurrElderID);
				break;
			}
		}
	}
	
	/// <summary>
	/// Fills the fly card for the current grade. Grade 0 shows the S sprite with description 5.
	/// </summary>
	private void SetFlyValue()
	{
		MapRegion tMap = SceneManager.GetMapInfoByID((int)SceneManager.CurMapID);
		if(RoomStage == 0) {
			sFlyScSprite.spriteName = "jiesuan_s";
			sFlyScLab.text = tMap.GetScoreShowDes(5);
		}
		else {
			sFlyScSprite.spriteName = GetSprName();
			sFlyScLab.text = tMap.GetScoreShowDes(RoomStage);
		}
	}

	/// <summary>
	/// Runs on the App singleton, so the wait does not depend on this window's GameObject staying
	/// active.
	/// </summary>
	private void FlyWaitForSecond() {
		UnitySingleton<App>.Instance.StartCoroutine(FlyWait());
	}
	
	/// <summary>
	/// Last step of the fly sequence: hides the card, ends the bSetfalse hold, restores evaluate at
	/// grade 5 and plays the score particle.
	/// </summary>
	private void HideFly()
	{
		sFlyScore.SetActive(false);
		bSetfalse = false;
		if(RoomStage == 5)
			evaluate.SetActive(true);
		objEffect.Play();
	}
	
	IEnumerator FlyWait() {
		yield return new WaitForSeconds(2f);
		FlyTwo();
	}
	
	/// <summary>
	/// First leg: the card slides from x = Screen.width to Screen.width/2 over 1.5 s, waits 2 s in
	/// FlyWait, then FlyTwo runs. On a 1280-pixel screen the card goes 1280 to 640, then 640 to 0,
	/// taking 5 s in all.
	/// </summary>
	private void FlyOne()
	{
		sFlyScore.SetActive(false);
		
		// Screen.width/2 is integer division, so an odd width rounds down.
		sTp.from = new Vector3(Screen.width, 0f, 0f);
		sTp.to = new Vector3(Screen.width/2, 0, 0f);
		
		sTp.SetOnFinished(FlyWaitForSecond);
		sTp.duration = 1.5f;
		sTp.ResetToBeginning();
		sTp.PlayForward();
		
		sFlyScore.SetActive(true);
	}
	
	/// <summary>
	/// Second leg: slides from mid-screen to local zero over 1.5 s, then HideFly ends the sequence.
	/// </summary>
	private void FlyTwo()
	{
		sTp.from = new Vector3(Screen.width/2, 0f, 0f);
		sTp.to = Vector3.zero;
		
		sTp.SetOnFinished(HideFly);
		sTp.duration = 1.5f;
		sTp.ResetToBeginning();
		sTp.PlayForward();
	}

	/// <summary>
	/// Expects NuqiValue on a 0 to 100 scale: 75 gives slider 0.75, and 100 or more turns on the
	/// full effect. The Xuwu label panel stays hidden while the team tab is shown.
	/// </summary>
	public void SetXuwuStage(int NuqiValue) {
		if(showType != 2)
			objXuwu.SetActive(true);

		objXuwuNuqi.SetActive(true);
		XuwuCdtObj.SetActive(false);
		sliDes.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531251), NuqiValue);
		slider.value = NuqiValue / 100f;
		objXuwuEffect.SetActive(NuqiValue >= 100);
	}

	public void XuwuCDT(int time)
	{
		// time is an absolute server second. With an end time of 1000 and a server time of 970,
		// XuwuLastTime is 30, ticked down once per second.
		XuwuLastTime = (int)(time - Global.ServerTimeForSecond);
		_ShowXuwuCDT();
	
		XuwuCdtObj.SetActive(true);
		bTuichuXuwu = true;
	}

	private void _ShowXuwuCDT() {
		XuwuCdtLab.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531252), XuwuLastTime);
	}

	/// <summary>
	/// When the exit countdown reaches 0 it stops and opens UIOutXuwu with ShowType 0.
	/// </summary>
	private void UpdateXuwuTIme() {
		if (bTuichuXuwu) {
			XuwuLastTime--;
			_ShowXuwuCDT();
			if(XuwuLastTime <= 0) {
				bTuichuXuwu = false;
				UIOutXuwu.ShowType = 0;
				UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIOutXuwu);
			}
		}
	}

	/// <summary>
	/// The Xuwu panel is visible only in special-map mode; the target and quest panels are always
	/// hidden here.
	/// </summary>
	private void ShowXuwuTarget() {
		objXuwu.SetActive (bXuwu);
		objTarget.SetActive (false);
		objQuest.SetActive (false);
	}

	/// <summary>
	/// The first selection swaps to the roster. Selecting the team tab again while it is shown
	/// (showType 2) opens the team admin window instead.
	/// </summary>
	public void ShowTeam()
	{
		if (showType != 2) {
			objTeam.SetActive (true);

			objQuest.SetActive (false);
			objXuwu.SetActive (false);
			uimagic.Hide ();
			SetTeam ();
		} else {
			UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UITeamAdmin);
		}
		showType = 2;
	}

	/// <summary>
	/// Hides all four slots, then shows either the empty state or one slot per member in list
	/// order.
	/// </summary>
	private void SetTeam() {

		for (int j = 0; j < 4; j++) {
			itemTeam[j].gameObject.SetActive (false);
		}

		List<TeamMemberInfo> tempList = new List<TeamMemberInfo> ();
		tempList = UnitySingleton<TeamManager>.Instance.teamMember;
		if(tempList == null || tempList.Count == 0){
			item_Info.SetActive(false);
			item_Add.SetActive(false);		
			btnLikiDuiwu.SetActive(false);
			item_No.SetActive(true);
			return;
		}

		item_Info.SetActive(true);
		item_Add.SetActive(true);		
		btnLikiDuiwu.SetActive (true);
		item_No.SetActive(false);

		for(int i = 0; i < tempList.Count; i++){

			itemTeam[i].gameObject.SetActive (true);

			itemTeam[i].GetComponent<Item_Team>().SetData(tempList[i]);

			// Renaming by user id keeps the Item_Team prefix that OnClick matches.
			itemTeam[i].name = "Item_Team" + tempList[i].dwUserID;

		}
		SetTeamAddInfo (tempList);
		tempList = null;
	}

	/// <summary>
	/// Slot sprites: an empty slot gets State03, the main player gets State00, a nearby member gets
	/// State00, and a distant member gets State02. num counts only nearby members other than the
	/// main player.
	/// </summary>
	private void SetTeamAddInfo(List<TeamMemberInfo> list) {

		int num = 0;
		for (int i = 0; i < 4; i++) {
			if (i >= list.Count) {
				item_AddPlayer[i].spriteName = "server_State03";
				continue;
			}  
			if(list[i].dwUserID == UnitySingleton<PlayerManager>.Instance.MainPlayerID) {
				item_AddPlayer[i].spriteName = "server_State00";
				continue;
			}

			bool beNear = UnitySingleton<TeamManager>.Instance.IsNearby(list[i].dwUserID);
			item_AddPlayer[i].spriteName = beNear ? "server_State00" : "server_State02";
			if(beNear)
				num++;
		}
		// Counts 0 to 3 pick a label; for example two nearby teammates select 530628. Any other
		// count leaves the label unchanged.
		switch (num) {
		case 0:
			labExAdd.text = UnitySingleton<DataManager>.Instance.GetString(530626);
			break;
		case 1:
			labExAdd.text = UnitySingleton<DataManager>.Instance.GetString(530627);
			break;
		case 2:
			labExAdd.text = UnitySingleton<DataManager>.Instance.GetString(530628);
			break;
		case 3:
			labExAdd.text = UnitySingleton<DataManager>.Instance.GetString(530629);
			break;
		}
	}

	/// <summary>
	/// Button text always refreshes; the roster is rebuilt only while the team tab is shown.
	/// </summary>
	public void UpdateTeam() {
		ChangeBtnBg();
		if (showType == 2)
			SetTeam ();
	}

	public void ShowInviteRedTips() {
		// Shows the red dot whenever TeamManager has pending team quest entries.
		inviteRedTip.SetActive(UnitySingleton<TeamManager>.Instance.teamquest.Count > 0);
	}

	/// <summary>
	/// Shows the quest tab. The list itself is only shown outside target and special-map modes.
	/// </summary>
	public void ShowQuest() {
		objTeam.SetActive (false);
		ShowXuwuTarget ();
		objQuest.SetActive(!bShowTarget && !bXuwu);

		Btn_team.SetActive(true);
		Btn_quest.SetActive(true);

		Btn_team.GetComponent<UIToggle>().Set(false);
		Btn_quest.GetComponent<UIToggle>().Set(true);

		ChangeBtnBg ();

		// Only switching in from another tab requests a rebuild, and the rebuild is deferred to
		// FixedUpdate through up_questinfo.
		if(showType != 1 && !bShowTarget) {
			SetUpdateQuset();
		}
		showType = 1;
	}

	/// <summary>
	/// Without a plot chapter, the list moves up to y 110.3 into the space PlotInfo would use. The
	/// spring is turned off so the panel does not animate back.
	/// </summary>
	private void HidePlotInfoObj() {
		PlotInfo.gameObject.SetActive(false);
		obj100Effect.SetActive(false);
		myScrollV.DisableSpring();
		panel_Quest.transform.GetComponent<SpringPanel>().enabled = false;
		panel_Quest.transform.localPosition = new Vector3(148f, 110.3f, 0f);
		panel_Quest.clipOffset = Vector2.zero;
		myScrollV.ResetPosition();
	}
	
	/// <summary>
	/// Fills PlotInfo from the elder chapter when one exists, otherwise from the main quest. If
	/// neither quest has a scroll, PlotInfo is hidden.
	/// </summary>
	public void ShowElderInfo()
	{
		if(NowZXQuest == null && NowJQQuest == null)
		{
			Debug.LogError("主线剧情阶段为空，服务器未解码给客户端");
			HidePlotInfoObj();
			return;
		}

		if (NowJQQuest != null) {

			QusetScrolllist MScrList = UnitySingleton<QuestManager>.Instance.CheckScrListHaveQuest(NowJQQuest.GroupID);
			if(MScrList == null)
			{
				Debug.LogError("主线剧情阶段为空，服务器未解码给客户端");
				HidePlotInfoObj();
				return;
			}

			// The same y 27 layout as the bDriveTwo/bDriveThree path in FixedUpdate, which leaves
			// room for PlotInfo above the list.
			myScrollV.DisableSpring();
			panel_Quest.transform.GetComponent<SpringPanel>().enabled = false;
			panel_Quest.transform.localPosition = new Vector3(148f, 27f, 0f);
			panel_Quest.clipOffset = Vector2.zero;
			myScrollV.ResetPosition();
			
			int doneNum = UnitySingleton<QuestManager>.Instance.GetScrollQuestLogNum(NowJQQuest.GroupID);
			ElderInfo elderInfo = UnitySingleton<DataManager>.Instance.GetElderByEID((uint)MScrList.scrollID);
			CurrElderID = elderInfo.ElderID;
			//标题类，图片资源，名字，完成度，任务数
			SetPlotInfo(elderInfo.BIconName, elderInfo.ElderNameIndex, elderInfo.ElderMapNameIndex, doneNum, elderInfo.QuestNum);
		} else if (NowZXQuest != null) {
			
			QusetScrolllist MScrList = UnitySingleton<QuestManager>.Instance.CheckScrListHaveQuest(NowZXQuest.GroupID);
			if(MScrList == null)
			{
				Debug.LogError("主线剧情阶段为空，服务器未解码给客户端");
				HidePlotInfoObj();
				return;
			}

			myScrollV.DisableSpring();
			panel_Quest.transform.GetComponent<SpringPanel>().enabled = false;
			panel_Quest.transform.localPosition = new Vector3(148f, 27f, 0f);
			panel_Quest.clipOffset = Vector2.zero;
			myScrollV.ResetPosition();
			
			int doneNum = UnitySingleton<QuestManager>.Instance.GetScrollQuestLogNum(NowZXQuest.GroupID);
			ElderInfo elderInfo = UnitySingleton<DataManager>.Instance.GetElderByEID((uint)MScrList.scrollID);
			CurrElderID = elderInfo.ElderID;
			SetPlotInfo(elderInfo.BIconName, elderInfo.ElderNameIndex, elderInfo.ElderMapNameIndex, doneNum, elderInfo.QuestNum);
		}
	}
	
	/// <summary>
	/// Builds the displayed list from a copy of the held quests plus the receivable ones, then
	/// sorts it by SortValue.
	/// </summary>
	public void SetShowList()
	{
		showList = new List<Quest> (UnitySingleton<QuestManager>.Instance.NowQuestList);
		// Refreshes QuestCanGetList before it is read below.
		UnitySingleton<QuestManager>.Instance.GetCanGetList();
		
		List<_NpcQuestInfo> canList = UnitySingleton<QuestManager>.Instance.QuestCanGetList;

		for (int i = 0; i < canList.Count; ++i)
		{
			Quest tq = UnitySingleton<QuestManager>.Instance.NpcQuestInfoToQuest(canList[i]);

			bool isJiazu = false;
			// A receivable family quest is skipped while a family-table quest is already held.
			if(tq.m_nQuestType == EQuestType.QUESTTYPE_FAMILY) {
				for(int j = 0; j < showList.Count; j++) {
					if(showList[j].m_nQuestType == EQuestType.QUESTTYPE_FAMILYTTable ) {
						isJiazu = true;
					}
				}}
			if (isJiazu) {
				continue;
			}


			showList.Add(tq);
			tq = null;
		}

		showList.Sort(Compare);
	}

	/// <summary>
	/// Only grows the pool: with 5 rows and needNum 3, nothing is created. New rows are named by
	/// pool size, so the sixth becomes Item_VipDes_6.
	/// </summary>
	private void CreateItem(int needNum) {
		int createNum = needNum - itemQuestList.Count;
		for (int i = 0; i < createNum; i++) {

			GameObject tempItem = Instantiate (itemQuest) as GameObject;
			itemQuestList.Add(tempItem.GetComponent<Item_questLeft> ());
			tempItem.transform.name = "Item_VipDes_" + itemQuestList.Count.ToString ();
			tempItem.transform.parent = gridQuest.transform;
			tempItem.transform.localPosition = Vector3.zero;
			tempItem.transform.localScale = Vector3.one;
			tempItem.SetActive(true);
		}
	}
	
	/// <summary>
	/// Full rebuild: refresh showList, find the tracked main and elder quests, drop entries that
	/// are not shown as rows, fill one row per remaining quest, then update PlotInfo.
	/// </summary>
	private void UpdateQuest()
	{
		SetShowList();
		if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null) {
			return;
		}

		NowZXQuest = null;
		NowJQQuest = null;

		// Later entries overwrite earlier ones, so after sorting the last main and last elder
		// quest are tracked.
		for (int z = 0; z < showList.Count; z++) {
			Quest q = showList [z];
			if (q.m_nQuestType == EQuestType.QUESTTYPE_MAIN) {
				NowZXQuest = q;
			}

			if (q.m_nQuestType == EQuestType.QUESTTYPE_ELDER) {
				NowJQQuest = q;
			}
		}

		// Walks backward so RemoveAt does not shift entries that are still to be visited. Elder
		// quests appear in PlotInfo instead of rows, and job quests above the player's level are
		// hidden before the awakening step.
		for (int z = showList.Count - 1; z >= 0; z--) {
			Quest q = showList[z];
			if (q.m_nQuestType == EQuestType.QUESTTYPE_ELDER) {
				showList.RemoveAt(z);
			}
			else if (q.m_nQuestType == EQuestType.QUESTTYPE_JOB && UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("OccStageStep") == 0 && UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel < q.m_nQuestLevel) {
				showList.RemoveAt(z);
			}
		}
		CreateItem (showList.Count);

		// The highlight is placed on the first row only the first time it is looked up. Afterwards
		// it stays wherever the last click put it.
		if (questCheck == null) {
			questCheck = transform.FindChild ("Quest/check");
			if (questCheck == null) {
				Debug.LogError ("选择框为空，不应该为空，客户端检查界面");
			} else if (showList.Count > 0 && gridQuest.transform.childCount > 0) {
				questCheck.parent = gridQuest.GetChild (0).transform;
				questCheck.GetComponent<UISprite> ().width = 290;
				questCheck.GetComponent<UISprite> ().height = 65;
				questCheck.transform.localPosition = new Vector3 (147f, 8f, 0f);
				questCheck.transform.localScale = Vector3.one;
				questCheck.gameObject.SetActive (false);
				questCheck.gameObject.SetActive (true);
			}
		}

		for (int i = 0; i < itemQuestList.Count; i++) {
		
			if (i < showList.Count) {
				Quest q = showList [i];

				if(q.m_nQuestType == EQuestType.QUESTTYPE_ELDER) {
					NowJQQuest = q;
					continue;
				}
				if(q != null)
				{
					string QTypeStr = UnitySingleton<DataManager>.Instance.GetString(q.m_nQuestName);
					string QuestDes = string.Empty;
					string SecondeQuestDes = string.Empty;
					string QuestNum = string.Empty;
					string SecondeQuestNum = string.Empty;
					// This name format is what OnClick splits back into state, group and quest id.
					String ActionDes = "ItemQuest_" + (int)q.m_nQuestType + "_" + (int)q.mQuestState + "_" + q.GroupID + "_" + q.m_nQuestID;
					if(q.m_nQuestType == EQuestType.QUESTTYPE_BOUNTY)
					{
						int nXShangCount = UIXuanShang.GetCount();
						// Bounty titles get a count out of 10 appended.
						QTypeStr += string.Format(UnitySingleton<DataManager>.Instance.GetString(160064), nXShangCount, 10);
					}
					if(q.mQuestState == EQuestState.QUEST_STATE_DOING)
					{
						int count = 0;
						if(q.m_nQuestType == EQuestType.QUESTTYPE_FAMILY)
						{
							int tempType = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData(UnitySingleton<TradeManager>.Instance.tradeConfig.QuestScript);
							int Num = UnitySingleton<TradeManager>.Instance.tradeConfig.QuestCount;
							if(tempType > 10)
							{
								// Wraps family progress to 1 to 10: 23 becomes 3, 30 becomes 10,
								// and 7 stays 7.
								tempType = (tempType % 10 != 0) ? (tempType % 10) : (10);
							}	
							QTypeStr += MyColor.GetColor("(" + tempType + "/" + 10 + ")", EMyColor.Green);
						}
						// Each variable shows "(current/final)", green once current reaches final,
						// so 3/5 is plain and 5/5 is green. With one variable that variable is
						// used. With two, each variable with a positive target is used. With more
						// than two, unfinished variables and the last one qualify. QuestDes and
						// QuestNum keep the first qualifying variable.
						foreach(QuestVariable var in q.m_mQuestVariable.Values)
						{
							count++;
							if(q.m_mQuestVariable.Count == 1)
							{
								if(var.m_nFinalValue > 0) {
									QuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
									QuestNum = (var.m_nCurrentValue < var.m_nFinalValue) ? 
										("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
								}
								SetItemQuest(i, ActionDes, MySingleton<Helper>.Instance.GetQuestTypeStr(q.m_nQuestType, q.m_nQuestLevel, QTypeStr), QuestDes, " ");
							}
							else if(q.m_mQuestVariable.Count == 2)
							{
								if(var.m_nFinalValue > 0)
								{
									if(string.IsNullOrEmpty(QuestDes)) {
										QuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
									}
									else {
										SecondeQuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
									}
									if(string.IsNullOrEmpty(QuestNum)) {
										QuestNum = (var.m_nCurrentValue < var.m_nFinalValue) ? 
											("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
									}
									else {
										SecondeQuestNum = (var.m_nCurrentValue < var.m_nFinalValue) ? 
											("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
									}
								}
							}
							else if(q.m_mQuestVariable.Count > 2)
							{
								if( ( var.m_nFinalValue > 0 && var.m_nCurrentValue < var.m_nFinalValue) ||
								   (q.m_mQuestVariable.Count - count <= 1)   
								   )
									{
									if(string.IsNullOrEmpty(QuestDes)) {
										QuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
									}
									else {
										SecondeQuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
									}
									if(string.IsNullOrEmpty(QuestNum)) {
										QuestNum = (var.m_nCurrentValue < var.m_nFinalValue) ? 
											("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
									}
									else {
										SecondeQuestNum = (var.m_nCurrentValue < var.m_nFinalValue) ? 
											("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
									}
								}
							}
						}
						// This call overwrites the row with the first description and count,
						// including the " " placeholder set inside the loop for single-variable
						// quests.
						SetItemQuest(i, ActionDes, MySingleton<Helper>.Instance.GetQuestTypeStr(q.m_nQuestType, q.m_nQuestLevel, QTypeStr), QuestDes, QuestNum);
						if(q.m_nTimeRemain > 0)
							SetQuestTime(i, q.GroupID, q.m_nQuestID, (int)q.m_nTimeRemain);
					}
					else if(q.mQuestState == EQuestState.QUEST_STATE_CANDILIVER) {
						QuestDes = UnitySingleton<DataManager>.Instance.GetString(q.m_nCandiliverdist);
						SetItemQuest(i, ActionDes, MySingleton<Helper>.Instance.GetQuestTypeStr(q.m_nQuestType, q.m_nQuestLevel, QTypeStr), QuestDes, " ", true);
					}
					else if(q.mQuestState == EQuestState.QUEST_STATE_FAILED) {
						QuestDes = UnitySingleton<DataManager>.Instance.GetString(q.m_nQuestFailedDist);
						SetItemQuest(i, ActionDes, MySingleton<Helper>.Instance.GetQuestTypeStr(q.m_nQuestType, q.m_nQuestLevel, QTypeStr), QuestDes);
					}
					else if(q.mQuestState == EQuestState.QUEST_STATE_NONE) {	
						if(q.m_nQuestType == EQuestType.QUESTTYPE_CARRIAGE)
						{
							QTypeStr += string.Format(UnitySingleton<DataManager>.Instance.GetString(160064), UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("CarriageCount"), UnitySingleton<DataManager>.Instance.carriageConfig.misc.TotalCount);
						}

						// Below the quest level, the description shows the required level instead
						// of the accept hint.
						if(UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel >= q.m_nQuestLevel) {
							QuestDes = UnitySingleton<DataManager>.Instance.GetString(q.m_nUnAcceptdist);
						}
						else {
							QuestDes = string.Format(UnitySingleton<DataManager>.Instance.GetString(90065), q.m_nQuestLevel.ToString());
						}

						// While an elder chapter is tracked, unaccepted main quests show the
						// elder's name in their description.
						if(q.m_nQuestType == EQuestType.QUESTTYPE_MAIN && NowJQQuest != null) {
							QusetScrolllist MScrList = UnitySingleton<QuestManager>.Instance.CheckScrListHaveQuest(NowJQQuest.GroupID);
							// A chapter in no scroll has no elder to name; ShowElderInfo hides its info.
							if(MScrList != null) {
								ElderInfo elderInfo = UnitySingleton<DataManager>.Instance.GetElderByEID((uint)MScrList.scrollID);
								QuestDes = string.Format(UnitySingleton<DataManager>.Instance.GetString(530511), UnitySingleton<DataManager>.Instance.GetString(elderInfo.ElderNameIndex));
							}
						}

						// Rows with this description get the MoreQuest action name, which
						// OnClick's ItemQuest branch does not match.
						if(q.m_nUnAcceptdist == 150034) {
							ActionDes = "MoreQuest";
						}
						SetItemQuest(i, ActionDes, MySingleton<Helper>.Instance.GetQuestTypeStr(q.m_nQuestType, q.m_nQuestLevel, QTypeStr), QuestDes);
					}
				}
			}
			else {
				itemQuestList[i].Hide();
			}
		}
		// PlotInfo is updated after the rows, and repositionNow asks the grid to lay the rows out
		// again.
		ShowElderInfo();
		gridQuest.repositionNow = true;
	}

	/// <summary>
	/// Refreshes one in-progress quest's row without rebuilding the list. The row is found by group
	/// and quest id in showList; if there is no match, num stays 0 and row 0 is written.
	/// </summary>
	private void UpOneQuestVariable(Quest NowChQuest) {

		if (NowChQuest == null) {
			return;
		}

		int num = 0;
		for (int i = 0; i < showList.Count; i++) {
			if(showList[i].GroupID == NowChQuest.GroupID && showList[i].m_nQuestID == NowChQuest.m_nQuestID) {
				num = i;
				break;
			}
		}
		
		if(NowChQuest != null)
		{		
			string QTypeStr = UnitySingleton<DataManager>.Instance.GetString(NowChQuest.m_nQuestName);
			string QuestDes = string.Empty;
			string SecondeQuestDes = string.Empty;
			string QuestSecondeNum = string.Empty;
			string QuestNum = string.Empty;
			String ActionDes = "ItemQuest_" + (int)NowChQuest.m_nQuestType + "_" + (int)NowChQuest.mQuestState + "_" + NowChQuest.GroupID + "_" + NowChQuest.m_nQuestID;
			if(NowChQuest.m_nQuestType == EQuestType.QUESTTYPE_BOUNTY)
			{
				int nXShangCount = UIXuanShang.GetCount();
				QTypeStr += string.Format(UnitySingleton<DataManager>.Instance.GetString(160064), nXShangCount, 10);
			}
			if(NowChQuest.mQuestState == EQuestState.QUEST_STATE_DOING)
			{
				int count = 0;
				if(NowChQuest.m_nQuestType == EQuestType.QUESTTYPE_FAMILY)
				{
					int tempType = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData(UnitySingleton<TradeManager>.Instance.tradeConfig.QuestScript);
					int Num = UnitySingleton<TradeManager>.Instance.tradeConfig.QuestCount;
					if(tempType > 10)
					{
						tempType = (tempType % 10 != 0) ? (tempType % 10) : (10);
					}	
					QTypeStr += MyColor.GetColor("(" + tempType + "/" + 10 + ")", EMyColor.Green);
				}
				foreach(QuestVariable var in NowChQuest.m_mQuestVariable.Values)
				{
					count++;
					if(NowChQuest.m_mQuestVariable.Count == 1)
					{
						if(var.m_nFinalValue > 0) {
							QuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
							QuestNum = (var.m_nCurrentValue < var.m_nFinalValue) ? ("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
						}
						SetItemQuest(num, ActionDes, MySingleton<Helper>.Instance.GetQuestTypeStr(NowChQuest.m_nQuestType, NowChQuest.m_nQuestLevel, QTypeStr), QuestDes, " ");
					}
					else if(NowChQuest.m_mQuestVariable.Count == 2)
					{
						if(var.m_nFinalValue > 0)
						{
							if(string.IsNullOrEmpty(QuestDes)) {
								QuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
							}
							else {
								SecondeQuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
							}
							if(string.IsNullOrEmpty(QuestNum)) {
								QuestNum = (var.m_nCurrentValue < var.m_nFinalValue) ? ("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
							} 
							else {
								QuestSecondeNum = (var.m_nCurrentValue < var.m_nFinalValue) ? ("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
							}
						}
					}
					else if(NowChQuest.m_mQuestVariable.Count > 2)
					{
						if( ( var.m_nFinalValue > 0 && var.m_nCurrentValue < var.m_nFinalValue)||
						   (NowChQuest.m_mQuestVariable.Count - count <= 1)   
						   )
							{
							
							if(string.IsNullOrEmpty(QuestDes)) {
								QuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
							}
							else {
								SecondeQuestDes = UnitySingleton<DataManager>.Instance.GetString(var.m_nVarDesc);
							}
							if(string.IsNullOrEmpty(QuestNum)) {
								QuestNum = (var.m_nCurrentValue < var.m_nFinalValue) ? ("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
							} 
							else {
								QuestSecondeNum = (var.m_nCurrentValue < var.m_nFinalValue) ? ("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")") : MyColor.GetColor("(" + var.m_nCurrentValue + "/" + var.m_nFinalValue + ")", EMyColor.Green);
							}
						}
					}
				}
				// Only single-variable quests get their row text rewritten here; for two or more
				// variables only the timer below is refreshed.
				if(NowChQuest.m_mQuestVariable.Count == 1) {
					SetItemQuest(num, ActionDes, MySingleton<Helper>.Instance.GetQuestTypeStr(NowChQuest.m_nQuestType, NowChQuest.m_nQuestLevel, QTypeStr), QuestDes, QuestNum);
				}
				if(NowChQuest.m_nTimeRemain > 0)
					SetQuestTime(num, NowChQuest.GroupID, NowChQuest.m_nQuestID, (int)NowChQuest.m_nTimeRemain);
			}
		}
	}
	
	/// <summary>
	/// Non-positive times leave the row's timer untouched.
	/// </summary>
	private void SetQuestTime(int index, int gid, int qid, int time)
	{
		if (time > 0) {
			itemQuestList[index].ShowTime(gid, qid, time);
		}
	}
	
	private void SetItemQuest(int index, string name, string type, string des, string num = " ", bool bShC = false)
	{
		itemQuestList[index].SetData (name, type, des, num, bShC);
	}
	
	/// <summary>
	/// Progress uses float division and truncates the percent: 3 of 8 gives slider 0.375 and "37%".
	/// The 100 effect shows once currValue reaches targetValue.
	/// </summary>
	private void SetPlotInfo(string bgString, int typeID, int nameID, int currValue, int targetValue)
	{
		PlotInfo.gameObject.SetActive(true);
		plotBG.spriteName = bgString;
		plotTyp.text = UnitySingleton<DataManager>.Instance.GetString(typeID);
		plotNam.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530510), UnitySingleton<DataManager>.Instance.GetString(nameID));
		plotSlid.value = (float)currValue / (float)targetValue;
		plotSdes.text = ((int)(((float)currValue / (float)targetValue) * 100)).ToString() + "%";
		obj100Effect.SetActive(currValue >= targetValue);
	}
	
	/// <summary>
	/// Orders ascending by SortValue. Equal values return 1, never 0.
	/// </summary>
	public int Compare(Quest a, Quest b) {
		if (a.SortValue < b.SortValue) {
			return -1;
		} else {
			return 1;
		}
	}

	/// <summary>
	/// End of the main-quest fly: plays the flash particle and hides the flying effect.
	/// </summary>
	void HideFlyEffect() {
        zhuXianEndEffect.Play();
		objzhuXianEffect.SetActive(false);
	}

	void FlyEffect()
	{
		// The start point is fetched from UIManager once and reparented under Quest, so its local
		// position shares the space of the effect's tween. If UIManager has none, no effect plays.
		if(LeftQueEffectFrom == null)
		{
			LeftQueEffectFrom = UnitySingleton<UIManager>.Instance.GetLeftQueEffectFrom();
			if(LeftQueEffectFrom == null)
				return;
			LeftQueEffectFrom.parent = transform.FindChild("Quest");
		}
		objzhuXianEffect.SetActive(false);

		tp.from = LeftQueEffectFrom.localPosition;
		// The tween flies from the start point to LeftQueEffectTo plus an offset of (65, 58) over
		// 1.5 s, then HideFlyEffect runs.
		tp.to = LeftQueEffectTo.transform.localPosition + new Vector3(65f, 58f, 0);

		tp.SetOnFinished(HideFlyEffect);
		tp.duration = 1.5f;
		tp.ResetToBeginning();
		tp.enabled = true;

		objzhuXianEffect.SetActive(true);
	}

	/// <summary>
	/// Only sets a flag; the rebuild happens in the next FixedUpdate.
	/// </summary>
	public void SetUpdateQuset() {
		up_questinfo = true;
	}

	/// <summary>
	/// Unlike SetUpdateQuset, this updates the row immediately.
	/// </summary>
	public void SetUpOneQuestVariable(Quest nowQuest) {
		ChgeQuest = nowQuest;
		UpOneQuestVariable (ChgeQuest);
		ChgeQuest = null;
	}

	public void ShowUIQuest() {
		// Opens the quest UI only from the normal quest tab, not in target or special-map mode.
		if (showType == 1 && !bShowTarget && !bXuwu) {
			UnitySingleton<UIManager>.Instance.ShowQuestUI(1);
		}
	}

	public void ChangeBtnBg()
	{
		if(!bShowTarget && !bXuwu)
		{
			// A toggle that is off selects the first string of each pair. Target mode uses its own
			// pair, and special-map mode then overrides the quest label with 531250.
			labQBtn.text = (!toggleQuest.value) ? UnitySingleton<DataManager>.Instance.GetString(150606) : UnitySingleton<DataManager>.Instance.GetString(150605);
		}
		else 
		{
			labQBtn.text = (!toggleQuest.value) ? UnitySingleton<DataManager>.Instance.GetString(150612) : UnitySingleton<DataManager>.Instance.GetString(150611);
		}
		if (bXuwu) {
			labQBtn.text = UnitySingleton<DataManager>.Instance.GetString(531250);
		}
		if (UnitySingleton<TeamManager>.Instance.teamMember.Count > 0) {
			// With members the team label gets a count suffix, so 3 members gives the team text
			// followed by "x3".
			labTBtn.text = UnitySingleton<DataManager>.Instance.GetString (530630) + "x" + UnitySingleton<TeamManager>.Instance.teamMember.Count.ToString();
		}
		else{
			labTBtn.text = UnitySingleton<DataManager>.Instance.GetString(530630);
		}
	}

	/// <summary>
	/// Shows the room target. desValue looks like "num_arg1，arg2" with a full-width comma.
	/// Arguments starting with "#" are formatted as numbers and arguments starting with "$" are
	/// looked up as string ids. For example "5_#12000，$100" gives num 5 and two filled arguments
	/// for string strid.
	/// </summary>
	public void SetRoomStage(EShowRoomType type, int RoomID, int strid, int stage, string desValue) {			
		
		objTarget.SetActive (true);

		labRoomName.text = UnitySingleton<DataManager>.Instance.GetRoomNameByRoomIndex (RoomID);
		int num = 0;
		string desLab = string.Empty;

		// With no desValue the plain string is used. A desValue without "_" leaves desLab empty,
		// and that label is then hidden below.
		if (string.IsNullOrEmpty (desValue)) {
			desLab = UnitySingleton<DataManager>.Instance.GetString (strid);
		} else {
			string[] sValue = Helper.TrimEnd(desValue).Split ('_');
			if(sValue.Length > 1) {
				int.TryParse(sValue[0], out num);
				if(!string.IsNullOrEmpty(sValue[1]))
				{
					string[] str = sValue[1].Split ('，');
					for (int i = 0; i < str.Length; i++) {
						if(string.IsNullOrEmpty(str[i]))
							continue;
						if (str[i].StartsWith("#")) {
							ulong ll = 0;
							if (ulong.TryParse (str [i].Substring (1, str [i].Length - 1), out ll)) {
								str [i] = Helper.GetNumShowString (ll, 1);
							}
						} else if (str[i].StartsWith("$")) {
							int index = 0;
							if(int.TryParse(str[i].Substring(1, str[i].Length - 1), out index)) {
								str[i] = UnitySingleton<DataManager>.Instance.GetString(index);
							}
						}
					}
					desLab = string.Format (UnitySingleton<DataManager>.Instance.GetString (strid), str);
				}
				else {
					desLab = UnitySingleton<DataManager>.Instance.GetString(strid);
				}
			}
		}

		if(stage != curRoomState) {
			curRoomState = stage;
			UnitySingleton<DataManager>.Instance.roomTargetStr = string.Empty;
			UnitySingleton<DataManager>.Instance.roomTargetNum = 0;
		}

		// ESHOW_LEFTTYPE2 writes the bottom label and every other type writes the top label.
		// Either label is hidden once its text is empty.
		if(type == EShowRoomType.ESHOW_LEFTTYPE2) {
			labRoomTip2.text = desLab;
			labRoomTip2.gameObject.SetActive(true);
		}
		else {
			labRoomTip1.text = desLab;
			labRoomTip1.gameObject.SetActive(true);
		}
		
		if(string.IsNullOrEmpty(labRoomTip2.text)) {	
			labRoomTip2.gameObject.SetActive(false);
		}
		if(string.IsNullOrEmpty(labRoomTip1.text)) {	
			labRoomTip1.gameObject.SetActive(false);
		}

		// Type 1 targets are recorded in DataManager with their parsed number.
		if(type == EShowRoomType.ESHOW_LEFTTYPE1) {	
			string tstr = UnitySingleton<DataManager>.Instance.GetOldName(strid);
			UnitySingleton<DataManager>.Instance.roomTargetStr = tstr;
			UnitySingleton<DataManager>.Instance.roomTargetNum = num;
		}

		if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
			return;
		
		// With auto-fight on, the role search is re-run for the new target.
		if (UnitySingleton<PlayerManager>.Instance.MainPlayer.roomAutoFight)
			UnitySingleton<DataManager>.Instance.RoomFindRole(false);
	}

	/// <summary>
	/// A stage of 0 from DataManager means no grade, so nothing is shown.
	/// </summary>
	private void ShowRoomScore() {
		RoomStage = UnitySingleton<DataManager>.Instance.CurChallRoomStage;
		if (RoomStage == 0)
			return;

		ShowRoomScoreDes();
	}

	/// <summary>
	/// Grades 1 to 5 map to sprites D to S; any other value gives an empty name.
	/// </summary>
	private string GetSprName() {
		switch (RoomStage) {
		case 1:
			return "jiesuan_d";
		case 2:
			return "jiesuan_c";
		case 3:
			return "jiesuan_b";
		case 4:
			return "jiesuan_a";
		case 5:
			return "jiesuan_s";
		default :
			return string.Empty;
		}
	}

	private string GetScoreName(int Score) {
		switch (Score) {
		case 1:
			return "D";
		case 2:
			return "C";
		case 3:
			return "B";
		case 4:
			return "A";
		case 5:
			return "S";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// A stage end time of 0 shows the fixed final text with no countdown. Otherwise the countdown
	/// starts from end minus server time, so 5000 minus 4880 gives 120 s. If that difference is not
	/// positive, the panel is left as it was.
	/// </summary>
	private void ShowRoomScoreDes() {
		uint time = UnitySingleton<DataManager>.Instance.GetCurrStageTime (RoomStage);
		if (time == 0) {
			labEavTime.text = UnitySingleton<DataManager>.Instance.GetString(531030);
			evaScore.spriteName = GetSprName();
			bUpdateEndTime = false;
		} else {
			int showTime = (int)time - (int)Global.ServerTimeForSecond;
			if(showTime > 0) {
				countdown = showTime;
				_ShowLab();
				bUpdateEndTime = true;
				evaScore.spriteName = GetSprName();
			}
		}
	}

	/// <summary>
	/// Evaluate is forced visible except at grade S during the fly animation.
	/// </summary>
	private void _ShowLab() {
		evaluate.SetActive(true);
		if(bSetfalse && RoomStage == 5)
			evaluate.SetActive(false);

		// Before the last batch, the text shows time and batch number (grade 1 uses its own
		// string). On the last batch, grade 1 shows a fixed text, and higher grades show the time
		// until the drop and the next letter: grade 4 names "B".
		if (UnitySingleton<DataManager>.Instance.CurChallRoomBatch != UnitySingleton<DataManager>.Instance.CurChallRoomSum) {
			if(RoomStage != 1)
				labEavTime.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531029), MySingleton<Helper>.Instance.SetLastTimeShow(countdown, 2), UnitySingleton<DataManager>.Instance.CurChallRoomBatch);
			else
				labEavTime.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531032), MySingleton<Helper>.Instance.SetLastTimeShow(countdown, 2));
		} else if(RoomStage == 1) {
			labEavTime.text = UnitySingleton<DataManager>.Instance.GetString(531075);
		} else {
			labEavTime.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531031), MySingleton<Helper>.Instance.SetLastTimeShow(countdown, 2), GetScoreName(RoomStage - 1));
		}
	}

	/// <summary>
	/// Stops once RoomLastTime goes below 0.
	/// </summary>
	private void UpdateRoomTIme() {
		if (roomTimeGo) {
			RoomLastTime--;
			if(RoomLastTime < 0)
			{
				roomTimeGo = false;
			}
		}
	}

	/// <summary>
	/// A help id of 0 closes any open battle help. Otherwise the id is handed to UIBattleHelp
	/// through its static field before opening.
	/// </summary>
	private void ShowBattleHelp() {
		int helpID = UnitySingleton<SceneManager>.Instance.GetMapBattleHelpID((int)SceneManager.CurMapID);
		if (helpID == 0) {
			if(UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIBattleHelp))
				UnitySingleton<UIManager>.Instance.CloseUIByID(UI_ID_NAME.UIBattleHelp);
		}
		else {
			UIBattleHelp.helpDescID = helpID;
			UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIBattleHelp);
		}
	}

	/// <summary>
	/// Only sets flags; FixedUpdate applies the panel position on its next run.
	/// </summary>
	private void UpdatePanel() {
		if (NowZXQuest == null && NowJQQuest == null) {
			bDriveOne = true;
		}
		if (NowJQQuest != null) {
			bDriveTwo = true;
		} else if (NowZXQuest != null) {
			bDriveThree = true;
		}
	}

	public void ClearRoomTip() {
		labRoomTip1.text = string.Empty;
		labRoomTip2.text = string.Empty;
	}
	
	/// <summary>
	/// A map with special labels switches to Xuwu mode: tabs and panels are hidden, bg2 appears
	/// only with two labels, and LabDes2 0 means an empty bottom label. Map 904 also starts the
	/// slider via SetXuwuStage(0).
	/// </summary>
	public void ShowSpecialInfo() {
		LeftSpecialShowInfo tMap = UnitySingleton<SceneManager>.Instance.GetSpeShowInfo((int)SceneManager.CurMapID);
		if (tMap != null && tMap.LabNum > 0) {
			bXuwu = true;
			Btn_team.SetActive(false);
			objTeam.SetActive (false);
			objQuest.SetActive (false);
			Btn_quest.SetActive (false);
			XuwuBg2.SetActive(tMap.LabNum > 1);
			Lab_Top.text = UnitySingleton<DataManager>.Instance.GetString(tMap.LabDes1);
			Lab_Bottom.text = tMap.LabDes2 != 0 ? UnitySingleton<DataManager>.Instance.GetString(tMap.LabDes2) : string.Empty;
			if (SceneManager.CurMapID == 904) {
				SetXuwuStage(0);
			}
		}
	}
	
	/// <summary>
	/// The static elder icon shows only when the map has an elder and the fly effect is not
	/// running.
	/// </summary>
	private void UpdateElderShow() {
		if (SceneManager.MapElderID > 0) {
			ElderInfo elder = UnitySingleton<DataManager>.Instance.GetElderByEID ((uint)SceneManager.MapElderID);
			if (elder == null)
				return;
			
			spElder.spriteName = elder.BIconName;
		}
		objElder.SetActive (SceneManager.MapElderID > 0 && !PlayElderEffect);
	}
	
	/// <summary>
	/// Marks the effect as playing so the icon hides. The elder model is then loaded through
	/// PoolManager, and the fly starts in OnFlyModelLoadEnd.
	/// </summary>
	private void UpdateElderAction() {
		up_elder_show = true;
		if (SceneManager.MapElderID > 0) {
			PlayElderEffect  = true;
			ElderInfo elder = UnitySingleton<DataManager>.Instance.GetElderByEID ((uint)SceneManager.MapElderID);
			if (elder == null)
				return;
			
			spElder.spriteName = elder.BIconName;
			
			ClearFlyModel ();
			UnitySingleton<PoolManager>.Instance.TryGetPoolObjct (UnitySingleton<DataManager>.Instance.GetModelName (elder.ModelID), AssetType.Model, OnFlyModelLoadEnd, true);
		}
	}
	
	private void OnFlyModelLoadEnd(Pool modelPool) {
		if( modelPool == null )
			return;
		
		// Unity's overloaded equality makes this true once the component has been destroyed before
		// the load finished.
		if( this == null )
			return;
		
		objElderFly = modelPool.GetObject();
		SetFlyModel();
	}
	
	/// <summary>
	/// Destroys the previous fly model so repeated triggers do not stack models.
	/// </summary>
	private void ClearFlyModel() {
		if (objElderFly != null) {
			DestroyObject(objElderFly);
			objElderFly = null;
		}
	}
	
	/// <summary>
	/// Places the holder at (667, 0, -1000) and attaches the model at scale 400 under it.
	/// SZUIRenderQueueToWidget is added with renderoffset 8 before the fly starts.
	/// </summary>
	private void SetFlyModel() {
		objElderFly.SetActive (true);
		tpElder.transform.localPosition = new Vector3(667, 0, -1000f);
		objElderFly.transform.parent = tpElder.transform;
		objElderFly.transform.localPosition = Vector3.zero;
		objElderFly.transform.localScale = Vector3.one * 400;
		objElderFly.transform.localRotation = Quaternion.Euler(90, 180f, 0);
		
		SZUIRenderQueueToWidget renderUI = objElderFly.AddComponent<SZUIRenderQueueToWidget>();
		renderUI.renderoffset = 8;
		renderUI.CHangeWIthNew();
		
		Fly1();
		
		objElderPos.SetActive(true);
	}
	
	/// <summary>
	/// Spins the holder one turn per second around Y; after 1 s on the App coroutine, Fly2 runs.
	/// </summary>
	private void Fly1()
	{
		sp.enabled = true;
		sp.rotationsPerSecond = new Vector3(0, 1, 0);
		UnitySingleton<App>.Instance.StartCoroutine (Wait ());
	}
	
	IEnumerator Wait() {
		yield return new WaitForSeconds(1);
		Fly2();
	}
	
	/// <summary>
	/// Stops the spin, clears the rotation, and tweens from the current spot to (0, -120, -1000)
	/// over 0.8 s.
	/// </summary>
	private void Fly2() {
		sp.enabled = false;
		tpElder.transform.localRotation = Quaternion.identity;
		tpElder.from = tpElder.transform.localPosition;
		tpElder.to = new Vector3(0, -120f, -1000f);
		tpElder.SetOnFinished(FlyEnd2);
		tpElder.duration = 0.8f;
		tpElder.ResetToBeginning();
		tpElder.enabled = true;
	}
	
	/// <summary>
	/// Clearing PlayElderEffect and requesting an icon refresh makes the static icon appear once
	/// the model has arrived.
	/// </summary>
	private void FlyEnd2() {
		PlayElderEffect = false;
		up_elder_show = true;
		objElderPos.SetActive(false);
	}
}
