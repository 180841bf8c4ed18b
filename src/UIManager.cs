using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Opens, finds, hides and closes the game's windows by id. A window is made under _UIRoot as an
/// object named after its id, holding the window class the id names, and its view: the parts its
/// prefab holds, read from StreamingAssets/View/ID.txt, one line a part: "path [Class [Method]]".
/// A path starting with '!' is a part the prefab holds hidden. A part's Class is added on it. A UIButton part calls, when clicked, Method (by default
/// _OnClick) on the nearest component above it that has it: with the button's name if the method
/// takes a string, else with nothing; a controller's OnUIEvent (UIController) with the button's
/// name and EUIEvent.Click. A UIToggle part's third word is its radio group (tabs), or a Method it calls the same way when the player turns it. A
/// tween part (UITweener) with a Method calls it the same way when the tween finishes.
/// A slider part (UIProgressBar) with a Method calls it the same way when its value changes.
/// A list wrap part (UIWrapContent)'s third word is its item size.
/// A UIViewButton part (a list item the window clones, and the buttons in it) calls Method the
/// same way when clicked, and so does each clone of it.
/// </summary>
public class UIManager : UnitySingleton<UIManager>
{
    /// <summary>
    /// Ids whose window class has another name.
    /// </summary>
    static readonly Dictionary<UI_ID_NAME, string> windowClass = new Dictionary<UI_ID_NAME, string>
    {
        { UI_ID_NAME.UIBottom, "UIBottom_new" },
        { UI_ID_NAME.UILeft, "UILeft_new" },
        { UI_ID_NAME.UITopLeft, "UITopLeft_New" },
        { UI_ID_NAME.UISystemSetting, "UISysSetting" },
        { UI_ID_NAME.UIActiveUnchard, "UIActiveUnchar" },
        { UI_ID_NAME.UITeamTip, "UITeamApplyTip" },
        { UI_ID_NAME.UIProgressBar, "UI_ProgressBar" },
        { UI_ID_NAME.UIRechargeSystem, "UIRechargeSyetem" },
        { UI_ID_NAME.UIRoleMain, "UIRoleMainCtrl" },
        { UI_ID_NAME.UIRecActives, "UIRechargeActive" },
        { UI_ID_NAME.UIGoodTip, "UIGoodsTips" },
        { UI_ID_NAME.UIRolePackage, "UI_Package" },
        { UI_ID_NAME.UIWIngSystem, "UIWingSystem" },
        { UI_ID_NAME.UIWorldBOSS, "UIWorldBoss" },
        { UI_ID_NAME.UIFashion, "UIRoleFashion" },
        { UI_ID_NAME.UIElderNotReachPro, "UIElderProNoReach" },
    };

    readonly Dictionary<UI_ID_NAME, UIWindow> windows = new Dictionary<UI_ID_NAME, UIWindow>();

    public static Type GetWindowType(UI_ID_NAME id)
    {
        string name;
        if (!windowClass.TryGetValue(id, out name))
            name = id.ToString();
        Type type = typeof(UIManager).Assembly.GetType(name);
        if (type == null || !typeof(Component).IsAssignableFrom(type))
            return null;
        return type;
    }

    UIWindow Find(UI_ID_NAME id)
    {
        UIWindow window;
        if (windows.TryGetValue(id, out window) && window != null)
            return window;
        windows.Remove(id);
        return null;
    }

    /// <summary>
    /// Shows the window, making it first if it is not open yet. An id with no window class opens
    /// as a plain window (UIWindow) whose Btn_Close closes it; so does a window whose view is not
    /// in this build.
    /// </summary>
    public void Open(UI_ID_NAME id)
    {
        // The bounty window first asks the server for its quest; the answer opens it for real
        // (UIXuanShang.Open, RealOpen).
        if (id == UI_ID_NAME.UIXuanShang)
        {
            if (UIXuanShang.TryOpen())
                UIXuanShang.SendQuest();
            return;
        }
        RealOpen(id);
    }

    /// <summary>
    /// Opens the window now: its data is here (UIXuanShang.Open, when the server has sent the
    /// bounty).
    /// </summary>
    public void RealOpen(UI_ID_NAME id)
    {
        UIWindow window = Find(id);
        if (window != null)
        {
            // A window hidden before shows again even when its Show does not call the base one.
            window.gameObject.SetActive(true);
            window.Show();
            CallOpenEvent(id);
            return;
        }
        Type type = GetWindowType(id);
        GameObject obj = new GameObject(id.ToString());
        obj.transform.parent = transform;
        bool view = LoadView(obj, id.ToString());
        window = obj.AddComponent(type ?? typeof(UIWindow)) as UIWindow;
        if (window == null)
            return;
        if (type == null || !view)
        {
            // A window whose feature or view is not in this build: a plain window with a close
            // button.
            UIButton close = obj.transform.FindChild("Btn_Close").gameObject.AddComponent<UIButton>();
            close.onClick.Add(new EventDelegate(() => CloseUIByID(id)));
        }
        window.ID = id;
        windows[id] = window;
        window.InitUI();
        window.Show();
        CallOpenEvent(id);
    }

    /// <summary>
    /// The index-th row of a list whose rows are clones of its first: the first row for 0, else
    /// its clone beside it (FIRST_index), made when first asked for.
    /// </summary>
    public static Transform ListRow(Transform first, int index)
    {
        if (index == 0)
            return first;
        string name = first.name + "_" + index;
        for (int i = 0; i < first.parent.childCount; i++)
        {
            if (first.parent.GetChild(i).name == name)
                return first.parent.GetChild(i);
        }
        Transform row = Instantiate(first.gameObject).transform;
        row.parent = first.parent;
        row.name = name;
        return row;
    }

    /// <summary>
    /// Shows a panel that has no window id (a controller the code shows itself), made the first
    /// time under _UIRoot as an object named after its class, with its view (View/CLASS.txt).
    /// </summary>
    public T ShowPanel<T>() where T : Component
    {
        string name = typeof(T).Name;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name == name)
            {
                transform.GetChild(i).gameObject.SetActive(true);
                return transform.GetChild(i).GetComponent<T>();
            }
        }
        GameObject obj = new GameObject(name);
        obj.transform.parent = transform;
        LoadView(obj, name);
        return obj.AddComponent<T>();
    }

    public bool HasThisUI(UI_ID_NAME id)
    {
        return Find(id) != null;
    }

    public GameObject GetUIByID(UI_ID_NAME id)
    {
        UIWindow window = Find(id);
        return window == null ? null : window.gameObject;
    }

    public void HideUIByID(UI_ID_NAME id)
    {
        UIWindow window = Find(id);
        if (window != null)
            window.Hide();
    }

    /// <summary>
    /// Shows again the window of that id if it is made (one HideUIByID hid).
    /// </summary>
    public void ShowUIByID(UI_ID_NAME id)
    {
        UIWindow window = Find(id);
        if (window != null)
            window.Show();
    }

    /// <summary>
    /// The character the player has selected; null for none.
    /// </summary>
    public Role SelectObject;

    /// <summary>
    /// Shows the head panel of the selected character (SelectObject). That panel is not in this
    /// build, so there is nothing to show.
    /// </summary>
    public void ShowNPCHead()
    {
    }

    /// <summary>
    /// Opens the recharge window on its recharge page.
    /// </summary>
    public void OpenRecharge()
    {
        UIRechargeSyetem.wantOpenUI = UIRecSyetem_Type.RECHARGE;
        Open(UI_ID_NAME.UIRechargeSystem);
    }

    /// <summary>
    /// Opens the rank window on that ranking.
    /// </summary>
    public void OpenRank(ERANKLIST type)
    {
        UIRank.openType = type;
        Open(UI_ID_NAME.UIRank);
    }

    /// <summary>
    /// Seconds left until the new player gift can be taken; 0 or less when it can. It runs down
    /// with the game's time.
    /// </summary>
    public static float TimeForNPG;

    void Update()
    {
        if (TimeForNPG > 0f)
            TimeForNPG -= Time.deltaTime;
    }

    /// <summary>
    /// The main screen's top left, when it is open.
    /// </summary>
    UITopLeft_New TopLeft()
    {
        UIWindow window = Find(UI_ID_NAME.UITopLeft);
        return window as UITopLeft_New;
    }

    /// <summary>
    /// Shows the main player's VIP level again on the main screen.
    /// </summary>
    public void SetVipLevel()
    {
        UITopLeft_New topLeft = TopLeft();
        if (topLeft != null)
            topLeft.SetVipLevel();
    }

    /// <summary>
    /// Shows the main player's VIP time again on the main screen (the trial VIP countdown).
    /// </summary>
    public void UpDateVipExp()
    {
        UITopLeft_New topLeft = TopLeft();
        if (topLeft != null)
            topLeft.UpDateVipExperience();
    }

    /// <summary>
    /// Shows the main player's occupation name again on the main screen.
    /// </summary>
    public void UpdateOccName()
    {
        UITopLeft_New topLeft = TopLeft();
        if (topLeft != null)
            topLeft.UpdateOccName();
    }

    /// <summary>
    /// Shows the main player's portrait again on the main screen.
    /// </summary>
    public void UpdateOccIcon()
    {
        UITopLeft_New topLeft = TopLeft();
        if (topLeft != null)
            topLeft.UpdateOccIcon();
    }

    /// <summary>
    /// Hides the window and destroys it.
    /// </summary>
    public void CloseUIByID(UI_ID_NAME id)
    {
        UIWindow window = Find(id);
        if (window == null)
            return;
        window.Hide();
        windows.Remove(id);
        Destroy(window.gameObject);
    }

    /// <summary>
    /// Id of the running activity shown at the bottom of the main screen; 0 for none.
    /// </summary>
    public int LimitActiveID;

    /// <summary>
    /// Shows the running activity at the bottom of the main screen (0: none). That entry's view is
    /// not in this build; the id is kept for it.
    /// </summary>
    public void ShowLimitActive(int activeID)
    {
        LimitActiveID = activeID;
    }

    /// <summary>
    /// Shows the state of the questionnaire and GM service entry (UIQA) on the main screen. That
    /// entry and its data are not in this build, so there is nothing to show.
    /// </summary>
    public void ShowQAState()
    {
    }

    /// <summary>
    /// Shows a short tip: the text in the tip at the bottom of the screen (UIBottomTip).
    /// </summary>
    public void ShowTip(TIPS_TYPE type, string text)
    {
        Open(UI_ID_NAME.UIBottomTip);
        UIWindow window = Find(UI_ID_NAME.UIBottomTip);
        if (window != null)
            ((UIBottomTip)window).ShowTip(text, false);
    }

    /// <summary>
    /// Whether the role window has something waiting for the player (its red dot on the main
    /// screen).
    /// </summary>
    public static bool RedTip_RoleMain;

    /// <summary>
    /// Opens the role window (UIRoleMain) on that page (its property page for Unknow).
    /// </summary>
    public void ShowPlayerUIByEMainUIType(EMainUIType type)
    {
        UIRoleMainCtrl.OpenUIOnShow = type;
        Open(UI_ID_NAME.UIRoleMain);
    }

    /// <summary>
    /// Opens the "become stronger" window (UIBeStrong) on that page. That window is not in this
    /// build, so there is no page to choose.
    /// </summary>
    public void ShowStrongerUI(UIStrongerType type)
    {
        Open(UI_ID_NAME.UIBeStrong);
    }

    /// <summary>
    /// Opens the message box with the text of that string id.
    /// </summary>
    public void ShowMyMessageTip(MessageTipType type, int stringID, MessageDisposType disposType = MessageDisposType.NULL)
    {
        ShowMyMessageTip(type, UnitySingleton<DataManager>.Instance.GetString(stringID), disposType);
    }

    /// <summary>
    /// Opens the message box with that text; disposType says what its answer is for.
    /// </summary>
    public void ShowMyMessageTip(MessageTipType type, string content, MessageDisposType disposType = MessageDisposType.NULL)
    {
        Open(UI_ID_NAME.UIMessageTip);
        UIWindow window = Find(UI_ID_NAME.UIMessageTip);
        if (window != null)
            ((UIMessageTip)window).SetMessage(type, content, disposType);
    }

    /// <summary>
    /// Opens the message box with the text of that string id; its answer goes to handler.
    /// </summary>
    public void ShowMyMessageTip(MessageTipType type, int stringID, MessageDisposType disposType, MessageTipHandler handler, object param = null)
    {
        ShowMyMessageTip(type, UnitySingleton<DataManager>.Instance.GetString(stringID), disposType, handler, param);
    }

    /// <summary>
    /// Opens the message box with that text; its answer goes to handler (null: the message only
    /// informs). param is a value of the caller's kept with the message.
    /// </summary>
    public void ShowMyMessageTip(MessageTipType type, string content, MessageDisposType disposType, MessageTipHandler handler, object param = null)
    {
        Open(UI_ID_NAME.UIMessageTip);
        UIWindow window = Find(UI_ID_NAME.UIMessageTip);
        if (window != null)
            ((UIMessageTip)window).SetMessage(type, content, disposType, handler, param);
    }

    /// <summary>
    /// Shows the "waiting for the server" window, or hides it. IsCanCanel tells whether the
    /// player may leave the wait; the window offers no cancel here.
    /// </summary>
    public void ShowServerWait(bool isWait, bool IsCanCanel = false)
    {
        if (isWait)
            Open(UI_ID_NAME.UIWaitForServer);
        else
            HideUIByID(UI_ID_NAME.UIWaitForServer);
    }

    /// <summary>
    /// Leaves the game for the login scene: closes the game server's connection and every open
    /// window, then shows the login window.
    /// </summary>
    public void ReturnLogin()
    {
        UnitySingleton<NetManager>.Instance.GetGameNet().Close();
        reOpenData.Clear();
        foreach (UI_ID_NAME id in new List<UI_ID_NAME>(windows.Keys))
            CloseUIByID(id);
        UnitySingleton<SceneManager>.Instance.GoLoginScene();
    }

    /// <summary>
    /// The login window, opened if it is not there yet.
    /// </summary>
    public UILogin GetUILoginCtrl()
    {
        GameObject obj = GetUIByID(UI_ID_NAME.UILogin);
        if (obj == null)
        {
            Open(UI_ID_NAME.UILogin);
            obj = GetUIByID(UI_ID_NAME.UILogin);
        }
        return obj == null ? null : obj.GetComponent<UILogin>();
    }

    /// <summary>
    /// Makes the window's parts from its view; false when the view is not in this build.
    /// </summary>
    static bool LoadView(GameObject window, string name)
    {
        string path = Application.streamingAssetsPath + "/View/" + name + ".txt";
        if (!File.Exists(path))
            return false;
        foreach (string line in File.ReadAllLines(path))
        {
            string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#"))
                continue;
            GameObject part = window.transform.FindChild(parts[0].TrimStart('!')).gameObject;
            if (parts[0].StartsWith("!"))
                part.SetActive(false);
            if (parts.Length < 2)
                continue;
            Type type = FindType(parts[1]);
            if (type == null)
            {
                if (LOG.LogError)
                    Debug.LogError("view " + name + ": no class " + parts[1]);
                continue;
            }
            Component component = part.GetComponent(type);
            if (component == null)
                component = part.AddComponent(type);
            UIButton button = component as UIButton;
            if (button != null)
            {
                string method = parts.Length > 2 ? parts[2] : "_OnClick";
                button.onClick.Add(new EventDelegate(() => CallUp(part, method)));
            }
            UIViewButton viewButton = component as UIViewButton;
            if (viewButton != null && parts.Length > 2)
                viewButton.method = parts[2];
            UIToggle toggle = component as UIToggle;
            int group;
            if (toggle != null && parts.Length > 2 && int.TryParse(parts[2], out group))
                toggle.group = group;
            else if (toggle != null && parts.Length > 2)
            {
                string method = parts[2];
                toggle.onChange.Add(new EventDelegate(() =>
                {
                    if (UICamera.currentTouch == part)
                        CallUp(part, method);
                }));
            }
            UIWrapContent wrap = component as UIWrapContent;
            if (wrap != null && parts.Length > 2)
                wrap.itemSize = int.Parse(parts[2]);
            UITweener tweener = component as UITweener;
            if (tweener != null && parts.Length > 2)
            {
                string method = parts[2];
                tweener.onFinished.Add(new EventDelegate(() => CallUp(part, method)));
            }
            UIProgressBar bar = component as UIProgressBar;
            if (bar != null && parts.Length > 2)
            {
                string method = parts[2];
                bar.onChange.Add(new EventDelegate(() => CallUp(part, method)));
            }
        }
        return true;
    }

    static Type FindType(string name)
    {
        foreach (Assembly assembly in new[] { typeof(UIManager).Assembly, typeof(UIButton).Assembly, typeof(GameObject).Assembly })
        {
            Type type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
            if (type != null)
                return type;
        }
        return null;
    }

    /// <summary>
    /// Calls the method on the nearest component above the part that has it; "Class.Method" on
    /// the nearest component of that class (a button the prefab wired past a nearer panel).
    /// </summary>
    public static void CallUp(GameObject part, string method)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        int dot = method.IndexOf('.');
        string owner = dot > 0 ? method.Substring(0, dot) : null;
        method = method.Substring(dot + 1);
        for (Transform t = part.transform.parent; t != null; t = t.parent)
        {
            foreach (Component component in t.GetComponents<Component>())
            {
                if (owner != null && component.GetType().Name != owner)
                    continue;
                MethodInfo withName = component.GetType().GetMethod(method, flags, null, new[] { typeof(string) }, null);
                if (withName != null)
                {
                    withName.Invoke(component, new object[] { part.name });
                    return;
                }
                MethodInfo plain = component.GetType().GetMethod(method, flags, null, Type.EmptyTypes, null);
                if (plain != null)
                {
                    plain.Invoke(component, null);
                    return;
                }
                MethodInfo withEvent = component.GetType().GetMethod(method, flags, null, new[] { typeof(string), typeof(EUIEvent) }, null);
                if (withEvent != null)
                {
                    withEvent.Invoke(component, new object[] { part.name, EUIEvent.Click });
                    return;
                }
            }
        }
        if (LOG.LogError)
            Debug.LogError("no " + method + " above " + part.name);
    }


    readonly Dictionary<int, OnUIOpenEventHandler> openEvents = new Dictionary<int, OnUIOpenEventHandler>();

    /// <summary>
    /// Calls handler once, when the window of that id next opens.
    /// </summary>
    public void AddOpenEvent(int uiID, OnUIOpenEventHandler handler)
    {
        OnUIOpenEventHandler old;
        openEvents.TryGetValue(uiID, out old);
        openEvents[uiID] = old + handler;
    }

    void CallOpenEvent(UI_ID_NAME id)
    {
        OnUIOpenEventHandler handler;
        if (!openEvents.TryGetValue((int)id, out handler))
            return;
        openEvents.Remove((int)id);
        handler((int)id);
    }

    /// <summary>
    /// Whether the speaker strip of the main screen's bottom shows (there are loudspeaker
    /// messages to show).
    /// </summary>
    public static bool bShowSpeaker;

    /// <summary>
    /// Shows or hides the chat part of the main screen's bottom (UIBottom).
    /// </summary>
    public void ShowBottomChatUI(bool bShow)
    {
        GameObject bottom = GetUIByID(UI_ID_NAME.UIBottom);
        if (bottom != null)
            bottom.transform.FindChild("UIChat").gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Shows the bottom-right part of the main screen (UIBottomRight), or hides it.
    /// </summary>
    public void ShowBottomRight(bool bShow)
    {
        if (bShow)
            Open(UI_ID_NAME.UIBottomRight);
        else
            HideUIByID(UI_ID_NAME.UIBottomRight);
    }

    /// <summary>
    /// Shows the top-right buttons of the main screen (UITopRight_Btn), or hides them while the
    /// role buttons are up.
    /// </summary>
    public void UpdateTopRightBtnList(bool bShow)
    {
        UITopRight_Btn topRight = TopRightBtn();
        if (topRight != null)
            topRight.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// The main screen's top-right buttons (the UITopRight window's part "Btn"); null when that
    /// window is not made.
    /// </summary>
    public UITopRight_Btn TopRightBtn()
    {
        UITopRight topRight = Find(UI_ID_NAME.UITopRight) as UITopRight;
        return topRight == null ? null : topRight.btn;
    }

    /// <summary>
    /// Whether the room's time left (Global.LifeTime) shows on the main screen: the top right's
    /// room buttons count it down (UITopRight_Btn.ExitCountdown) and leave the room at its end.
    /// </summary>
    public bool bShowCountDown;

    public void ShowCountDown()
    {
        bShowCountDown = true;
        UITopRight_Btn.ExitCountdown = Global.LifeTime;
    }

    public void HideCountDown()
    {
        bShowCountDown = false;
        UITopRight_Btn.bStartCountDown = false;
    }

    /// <summary>
    /// Opens the quest window (UIQuest) on that page.
    /// </summary>
    public void ShowQuestUI(int page)
    {
        UIQuest.wantOpenUI = page;
        Open(UI_ID_NAME.UIQuest);
    }

    /// <summary>
    /// Where the main quest's effect flies to the left panel from: a part of the quest dialog,
    /// which is not in this build, so there is none (null).
    /// </summary>
    public Transform GetLeftQueEffectFrom()
    {
        return null;
    }

    /// <summary>
    /// The slots of the main player's equipment that changed since the equipment window last
    /// drew them.
    /// </summary>
    public HashSet<EQUIP_POS> changedEquipPos = new HashSet<EQUIP_POS>();

    /// <summary>
    /// The main player's equipment in that slot changed.
    /// </summary>
    public void EquipEquipment(EQUIP_POS pos)
    {
        changedEquipPos.Add(pos);
    }

    /// <summary>
    /// Opens the equipment window (UIEquipment) on that tab.
    /// </summary>
    public void ShowEquipmentUI(EquipUIType type)
    {
        UIEquipment.openType = type;
        Open(UI_ID_NAME.UIEquipment);
    }

    /// <summary>
    /// Whether the window of that id is made and showing.
    /// </summary>
    public bool UIisOpen(UI_ID_NAME id)
    {
        UIWindow window = Find(id);
        return window != null && window.gameObject.activeSelf;
    }

    /// <summary>
    /// Closes the window of that id: destroys it when bDestroy is set, else hides it (to be shown
    /// again as it was).
    /// </summary>
    public void CloseWindowByID(UI_ID_NAME id, bool bDestroy)
    {
        if (bDestroy)
            CloseUIByID(id);
        else
            HideUIByID(id);
    }

    /// <summary>
    /// Stops showing the room's time left on the main screen (the room is being left): the left
    /// panel's grade countdown stops (UILeft_new.bEndRoomTime); the exit countdown
    /// (UITopRight_Btn.ExitCountdown) runs on.
    /// </summary>
    public void ClearRoomTimeShow()
    {
        bShowCountDown = false;
        UILeft_new.bEndRoomTime = true;
    }

    /// <summary>
    /// Has every open window show its red dots again (its UpdateRedTip, where it has one: the
    /// main screen's buttons among them).
    /// </summary>
    public void ShowAllUIRedTip()
    {
        foreach (UIWindow window in new List<UIWindow>(windows.Values))
        {
            if (window != null)
                window.SendMessage("UpdateRedTip", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Shows the red dot of the activity buffs (UIQMBuffSHow) on the main screen. That button is
    /// not in this build, so there is nothing to show.
    /// </summary>
    public void SHowActiveBuffRed()
    {
    }

    /// <summary>
    /// Plays a screen effect (WINDOWS_EFFECT) for time seconds on the effect layer (UIEffect),
    /// when it is open.
    /// </summary>
    public void ShowEffect(float time, int type, int para1, int para2)
    {
        GameObject effect = GetUIByID(UI_ID_NAME.UIEffect);
        if (effect != null)
            effect.GetComponent<UIEffect>().ShowScreenEffect(time, type, para1, para2);
    }

    /// <summary>
    /// Has the main screen's top right (UITopRight_Btn) show its server-start activity button
    /// again (its UpdateBeginActiveObj), when it is open.
    /// </summary>
    public void UpdateBeginActiveObj()
    {
        UITopRight_Btn topRight = TopRightBtn();
        if (topRight != null)
            topRight.UpdateBeginActiveObj();
    }

    /// <summary>
    /// Has the main screen's quest list (the left panel, UILeft_new) show the quests again (its
    /// SetUpdateQuset), when it is open.
    /// </summary>
    public void UpdateQuest()
    {
        GameObject left = GetUIByID(UI_ID_NAME.UILeft);
        if (left != null)
            left.SendMessage("SetUpdateQuset", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Opens the success window (UIOccSuccess) with that title, model (its id, height and scale;
    /// 0: the main player itself), text and model turn.
    /// </summary>
    public void ShowSuccessInfo(string typeString, int modelID, float modelY, float modelS, string desString, float rotY)
    {
        UIOccSuccess.ShowSuccessInfo(typeString, modelID, modelY, modelS, desString, rotY);
        Open(UI_ID_NAME.UIOccSuccess);
    }

    /// <summary>
    /// The goods the no-goods tip was last opened for (its table Index), and the number asked.
    /// </summary>
    public int noGoodTipIndex;
    public int noGoodTipNum;

    /// <summary>
    /// Tells the player that goods (by its table Index) is lacking: opens the no-goods tip
    /// (UINoGoodTIp) for it.
    /// </summary>
    public void ShowNoGoodTip(int goodsIndex, int num = 0)
    {
        noGoodTipIndex = goodsIndex;
        noGoodTipNum = num;
        Open(UI_ID_NAME.UINoGoodTIp);
    }

    /// <summary>
    /// Tells the player that a currency is lacking: the no-goods tip for its goods.
    /// </summary>
    public void ShowNoGoodTip(GoodsSystem.MoneyIndex moneyIndex)
    {
        ShowNoGoodTip((int)moneyIndex, 0);
    }

    /// <summary>
    /// The goods the goods tip was last opened for, where it was opened from, and the caller's
    /// extra value.
    /// </summary>
    public GoodsData goodsTipData;
    public GoodsPosType goodsTipPosType;
    public object goodsTipAddData;

    /// <summary>
    /// Shows the goods tip (UIGoodTip) for that goods, opened from that place; adddata is the
    /// caller's extra value. Nothing opens for a goods missing from the table. The tip shows the
    /// goods (beside the equipment worn in its slot), then lays out its panels and the buttons
    /// of that place.
    /// </summary>
    public void ShowGoodsTip(GoodsData gdata, GoodsPosType itemType, object adddata = null)
    {
        if (gdata == null)
            return;
        goodsTipData = gdata;
        goodsTipPosType = itemType;
        goodsTipAddData = adddata;
        UIGoodsTips tips = OpenGoodsTip();
        if (tips == null)
            return;
        tips.ShowTip(gdata, itemType, adddata);
        tips.SetUIPos();
        tips.SetBtnState(0);
    }

    /// <summary>
    /// Shows the goods tip for goods the player holds, opened from that place (its actions there).
    /// </summary>
    public void ShowGoodsTip(Goods goods, GoodsPosType itemType, object adddata = null)
    {
        GoodsData gdata = goods == null ? null : UnitySingleton<GoodsManager>.Instance.GetGoods(goods.OrgName);
        if (gdata == null)
            return;
        goodsTipData = gdata;
        goodsTipPosType = itemType;
        goodsTipAddData = adddata;
        UIGoodsTips tips = OpenGoodsTip();
        if (tips == null)
            return;
        tips.ShowTip(goods, itemType, adddata);
        tips.SetUIPos();
        tips.SetBtnState(0);
    }

    UIGoodsTips OpenGoodsTip()
    {
        Open(UI_ID_NAME.UIGoodTip);
        UIGoodsTips tips = Find(UI_ID_NAME.UIGoodTip) as UIGoodsTips;
        if (tips == null)
            return null;
        // The goods and totem icon atlases are references the tip's prefab holds; here they are
        // parts of the tip.
        if (tips.atlasGood == null)
            tips.atlasGood = tips.transform.FindChild("AtlasGood").GetComponent<UIAtlas>();
        if (tips.atlasTotem == null)
            tips.atlasTotem = tips.transform.FindChild("AtlasTotem").GetComponent<UIAtlas>();
        return tips;
    }

    /// <summary>
    /// What the batch window was last opened for: 1 to use goods, 2 to split a stack; the goods
    /// (server id), its table Index and the number held.
    /// </summary>
    public int batchType;
    public uint batchGoodsID;
    public int batchGoodIndex;
    public int batchNum;

    /// <summary>
    /// Opens the batch window (UIBatchGoods), where the player picks how many of the goods to use
    /// (type 1) or to split off (type 2).
    /// </summary>
    public void ShowBatch(int type, uint goodsID, int goodIndex, int num)
    {
        batchType = type;
        batchGoodsID = goodsID;
        batchGoodIndex = goodIndex;
        batchNum = num;
        Open(UI_ID_NAME.UIBatchGoods);
    }

    /// <summary>
    /// Opens the activity window (UIGameActive) on that tab.
    /// </summary>
    public void ShowGameActive(UIGACITVE_TYPE type)
    {
        UIGameActive.wanShowUI = type;
        Open(UI_ID_NAME.UIGameActive);
    }


    /// <summary>
    /// Closes the window of that id given as a number (a UI_ID_NAME value).
    /// </summary>
    public void CloseUIByID(int id)
    {
        CloseUIByID((UI_ID_NAME)id);
    }

    /// <summary>
    /// Whether the currency strip (ItemPrice: gold, coupons and gems at the top of a window)
    /// shows. The strip's window is not in this build; the flag keeps whether it shows.
    /// </summary>
    public bool bShowItemPrice;

    /// <summary>
    /// Shows the currency strip with its default currencies (gold, coupons, gems).
    /// </summary>
    public void SetDefaultCurrency()
    {
        bShowItemPrice = true;
    }

    /// <summary>
    /// Hides the currency strip.
    /// </summary>
    public void HideItemPirce()
    {
        bShowItemPrice = false;
    }

    /// <summary>
    /// Spends cost in coupons, or in gems when the coupons fall short: with coupons enough calls
    /// onOK at once; else, with gems enough, asks first (AskCost); else shows the no-gems tip.
    /// </summary>
    public void TryGoodsTip_Coupon(int cost, int stringID, KeyType key, VoidHandler onOK)
    {
        if (GameCurrency.Coupons >= cost)
        {
            onOK();
            return;
        }
        if (GameCurrency.Gem < cost)
        {
            ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
            return;
        }
        AskCost(cost, stringID, key, onOK);
    }

    /// <summary>
    /// Spends cost in gold: with gold enough asks first (AskCost), else shows the no-gold tip.
    /// </summary>
    public void TryGoodsTip_Gold(int cost, int stringID, KeyType key, VoidHandler onOK)
    {
        if (GameCurrency.Gold < cost)
        {
            ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(51), 0);
            return;
        }
        AskCost(cost, stringID, key, onOK);
    }

    /// <summary>
    /// Spends gold, gems, and coupons (gems when the coupons fall short) together: with gold or
    /// gems short shows that no-goods tip; else, with gems to spend, asks first (AskCost, the gems
    /// in the text of stringID) and without calls onOK at once.
    /// </summary>
    public void TryGoodTip(int gold, int gem, int stringID, KeyType key, VoidHandler onOK, int coupon)
    {
        if (GameCurrency.Gold < gold)
        {
            ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(51), 0);
            return;
        }
        int gemCost = gem;
        if (GameCurrency.Coupons < coupon)
            gemCost += coupon;
        if (GameCurrency.Gem < gemCost)
        {
            ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
            return;
        }
        if (gemCost > 0)
            AskCost(gemCost, stringID, key, onOK);
        else
            onOK();
    }

    /// <summary>
    /// Asks before a cost: the message box with the text of stringID (the cost in it) and a
    /// "don't ask again" check, kept per key; OK calls onOK. Once the check was ticked, calls
    /// onOK without asking.
    /// </summary>
    void AskCost(int cost, int stringID, KeyType key, VoidHandler onOK)
    {
        string settingKey = "CostTip_" + key;
        if (LocalSetting.GetOnlineSetting(settingKey) > 0)
        {
            onOK();
            return;
        }
        string text = string.Format(UnitySingleton<DataManager>.Instance.GetString(stringID), cost);
        ShowMyMessageTip(MessageTipType.TipCanel, text, MessageDisposType.NULL, (type, bCheck, btn) =>
        {
            if (btn != EBtnType.OK)
                return;
            if (bCheck)
                LocalSetting.SetOnlineSetting(settingKey, 1);
            onOK();
        });
    }

    /// <summary>
    /// The help window's text, its title (a string id) and how the text is aligned, as last
    /// asked.
    /// </summary>
    public string helpContent = string.Empty;
    public int helpTitleID;
    public NGUIText.Alignment helpAlignment = NGUIText.Alignment.Center;

    /// <summary>
    /// Opens the help window (UIHelp) with that text under the title of titleID.
    /// </summary>
    public void ShowHelp(string content, int titleID, NGUIText.Alignment alignment = NGUIText.Alignment.Center)
    {
        helpContent = content;
        helpTitleID = titleID;
        helpAlignment = alignment;
        Open(UI_ID_NAME.UIHelp);
    }

    /// <summary>
    /// Opens the help window with the text of contentID.
    /// </summary>
    public void ShowHelp(int contentID, int titleID, NGUIText.Alignment alignment = NGUIText.Alignment.Center)
    {
        ShowHelp(UnitySingleton<DataManager>.Instance.GetString(contentID), titleID, alignment);
    }

    /// <summary>
    /// Turns the main screen's role button arrow (UIBottomLeft's HideRoleBtn) to where it points
    /// while the role buttons are hidden, when that window is open.
    /// </summary>
    public void UpdateRoleBtnRotate()
    {
        GameObject bottomLeft = GetUIByID(UI_ID_NAME.UIBottomLeft);
        if (bottomLeft != null)
            bottomLeft.SendMessage("HideRoleBtn", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// The window to open again when another closes, and the data to open it with, by the id of
    /// the window that closes (SetUIReOpenData).
    /// </summary>
    public static Dictionary<UI_ID_NAME, KeyValuePair<UI_ID_NAME, object>> reOpenData = new Dictionary<UI_ID_NAME, KeyValuePair<UI_ID_NAME, object>>();

    /// <summary>
    /// Has the window reOpenID open again, with data, when the window closeID closes (a window
    /// that sends the player to another to come back to).
    /// </summary>
    public static void SetUIReOpenData(UI_ID_NAME reOpenID, UI_ID_NAME closeID, object data)
    {
        reOpenData[closeID] = new KeyValuePair<UI_ID_NAME, object>(reOpenID, data);
    }

    /// <summary>
    /// The window closeID has closed: opens the window set to open again after it, once.
    /// </summary>
    public static void ReOpenAfter(UI_ID_NAME closeID)
    {
        KeyValuePair<UI_ID_NAME, object> reOpen;
        if (!reOpenData.TryGetValue(closeID, out reOpen))
            return;
        reOpenData.Remove(closeID);
        Instance.Open(reOpen.Key);
    }

    /// <summary>
    /// ShowNoGoodTip for a goods index held as uint.
    /// </summary>
    public void ShowNoGoodTip(uint goodsIndex, int num)
    {
        ShowNoGoodTip((int)goodsIndex, num);
    }

    /// <summary>
    /// Shows or hides the effect layer's button that grabs a family red packet (UIEffect), and
    /// keeps whether one waits (DataManager.bHaveOneHongBao) for when the layer opens.
    /// </summary>
    public void ShowHongBaoBtn(bool bShow)
    {
        UnitySingleton<DataManager>.Instance.bHaveOneHongBao = bShow;
        GameObject effect = GetUIByID(UI_ID_NAME.UIEffect);
        if (effect != null)
            effect.GetComponent<UIEffect>().ShowBtnHongBao(bShow);
    }

    /// <summary>
    /// Has the main screen's bottom (UIBottom_new) show its team button as the team invitations
    /// stand (its UpdateTeamApplyBtn), when it is open.
    /// </summary>
    public void UpdateBtnTeamAdmin()
    {
        GameObject bottom = GetUIByID(UI_ID_NAME.UIBottom);
        if (bottom != null)
            bottom.GetComponent<UIBottom_new>().UpdateTeamApplyBtn();
    }
}
