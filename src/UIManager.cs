using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens, finds, hides and closes the game's windows by id. A window is made under _UIRoot as an
/// object named after its id, holding the window class the id names.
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
    /// Shows the window, making it first if it is not open yet.
    /// </summary>
    public void Open(UI_ID_NAME id)
    {
        UIWindow window = Find(id);
        if (window != null)
        {
            window.Show();
            return;
        }
        Type type = GetWindowType(id);
        if (type == null)
        {
            if (LOG.LogError)
                Debug.LogError("no window class for " + id);
            return;
        }
        GameObject obj = new GameObject(id.ToString());
        obj.transform.parent = transform;
        window = obj.AddComponent(type) as UIWindow;
        if (window == null)
            return;
        window.ID = id;
        windows[id] = window;
        window.InitUI();
        window.Show();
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
    /// Leaves the game for the login scene: closes every open window, then shows the login
    /// window.
    /// </summary>
    public void ReturnLogin()
    {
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
}
