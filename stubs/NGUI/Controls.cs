// Stand-in for the NGUI library: the controls (UIProgressBar, UISlider, UIToggle, UIInput, UIButton,
// UIEventListener) and UICamera, whose Click/Drag/Type are the host's way to act on the interface
// as NGUI's camera does when a finger touches it. Controls keep their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A bar showing a value from 0 to 1.</summary>
public class UIProgressBar : UIWidgetContainer
{
    /// <summary>The bar whose onChange is running.</summary>
    public static UIProgressBar current;

    float mValue = 1f;

    /// <summary>Steps the value snaps to; 0 means continuous.</summary>
    public int numberOfSteps;

    /// <summary>Run when the value changes.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>The value, clamped to 0..1; a change runs onChange.</summary>
    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            float before = this.value;
            mValue = v;
            if (this.value == before || onChange.Count == 0) return;
            UIProgressBar prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }

    public override string Describe() => GetType().Name + " value=" + UIRect.F(value);
}

/// <summary>A progress bar the player can drag.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>Base of the controls that hold widgets.</summary>
public class UIWidgetContainer : MonoBehaviour
{
}

/// <summary>
/// A check box or, with a group number, a radio button: turning one of a group on turns the
/// others of that group off.
/// </summary>
public class UIToggle : UIWidgetContainer
{
    /// <summary>Every live toggle, for the groups.</summary>
    static readonly List<UIToggle> list = new List<UIToggle>();

    /// <summary>The toggle whose onChange is running.</summary>
    public static UIToggle current;

    bool mValue;

    /// <summary>Radio group; 0 is none.</summary>
    public int group;

    /// <summary>Widget shown while the toggle is on (its alpha follows the value).</summary>
    public UIWidget activeSprite;

    /// <summary>Run when the value changes.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    protected virtual void Awake()
    {
        if (!list.Contains(this)) list.Add(this);
    }

    protected virtual void OnDestroy()
    {
        list.Remove(this);
    }

    public bool value
    {
        get { return mValue; }
        set { Set(value); }
    }

    /// <summary>The live toggle of the group that is on, or null.</summary>
    public static UIToggle GetActiveToggle(int group)
    {
        foreach (UIToggle t in list)
            if (t != null && t.group == group && t.mValue) return t;
        return null;
    }

    /// <summary>
    /// Sets the value; turning a grouped toggle on turns the rest of its group off (also when it
    /// was on already, e.g. a copy of a toggle that was on). onChange runs for each change.
    /// </summary>
    public void Set(bool state)
    {
        if (!list.Contains(this)) list.Add(this);
        if (state && group != 0)
        {
            foreach (UIToggle t in list.ToArray())
                if (t != null && t != this && t.group == group && t.mValue)
                    t.SetOff();
        }
        if (mValue == state) return;
        mValue = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

        UIToggle before = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = before; }
    }

    void SetOff()
    {
        mValue = false;
        if (activeSprite != null) activeSprite.alpha = 0f;
        UIToggle before = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = before; }
    }

    public override string Describe() => "UIToggle value=" + mValue + (group != 0 ? " group=" + group : "");
}

/// <summary>A text field.</summary>
public class UIInput : MonoBehaviour
{
    /// <summary>The input whose onChange or onSubmit is running.</summary>
    public static UIInput current;

    string mValue = "";

    /// <summary>The label showing the text, if any.</summary>
    public UILabel label;

    /// <summary>Most characters the field takes; 0 is no limit.</summary>
    public int characterLimit;

    /// <summary>Run when Enter submits the text.</summary>
    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    /// <summary>Run when the text changes.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) return;
            mValue = v;
            if (label != null) label.text = v;
            Run(onChange);
        }
    }

    /// <summary>Runs onSubmit, as pressing Enter in the field does.</summary>
    public void Submit() => Run(onSubmit);

    void Run(List<EventDelegate> delegates)
    {
        if (delegates.Count == 0) return;
        UIInput before = current;
        current = this;
        try { EventDelegate.Execute(delegates); }
        finally { current = before; }
    }

    public override string Describe() => "UIInput value=\"" + mValue.Replace("\n", "\\n") + "\"";
}

/// <summary>A button: a click runs onClick unless the button is disabled.</summary>
public class UIButton : UIWidgetContainer
{
    /// <summary>The button whose onClick is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>Whether the button takes clicks.</summary>
    public bool isEnabled = true;

    public override string Describe() => isEnabled ? null : "UIButton disabled";
}

/// <summary>Delegates called on an object's touch events, for code that listens without a component of its own.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    /// <summary>Free for the code that sets the listener up.</summary>
    public object parameter;

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VoidDelegate onDragStart;
    public VectorDelegate onDrag;
    public VoidDelegate onDragEnd;

    /// <summary>The listener on go, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = NGUIComponents.First<UIEventListener>(go);
        return l != null ? l : go.AddComponent<UIEventListener>();
    }
}

/// <summary>
/// NGUI's camera turns touches into events on the touched object. Here the host does the touching:
/// <see cref="Click"/>, <see cref="Drag"/> and <see cref="Type"/> are the stand-in's own entry points
/// for the host's `click`, `drag` and `type` commands.
/// </summary>
public static class UICamera
{
    /// <summary>The object being touched while its events run, else null.</summary>
    public static GameObject currentTouch;

    /// <summary>The object last clicked or typed into.</summary>
    public static GameObject selectedObject;

    /// <summary>
    /// A tap on go: OnPress(true), OnPress(false) and OnClick to its components (no receiver needed);
    /// then its UIEventListener's onPress/onClick, its UIButton's onClick (if enabled), and its
    /// UIToggle flips (a grouped toggle only turns on). Nothing happens to an inactive object.
    /// </summary>
    public static void Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return;
        GameObject before = currentTouch;
        currentTouch = go;
        selectedObject = go;
        try
        {
            UIEventListener listener = NGUIComponents.First<UIEventListener>(go);
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            if (listener != null && listener.onPress != null) listener.onPress(go, true);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (listener != null && listener.onPress != null) listener.onPress(go, false);

            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            if (listener != null && listener.onClick != null) listener.onClick(go);

            foreach (UIButton button in NGUIComponents.All<UIButton>(go))
            {
                if (button == null || !button.enabled || !button.isEnabled) continue;
                UIButton prev = UIButton.current;
                UIButton.current = button;
                try { EventDelegate.Execute(button.onClick); }
                finally { UIButton.current = prev; }
            }

            UIToggle toggle = NGUIComponents.First<UIToggle>(go);
            if (toggle != null && toggle.enabled)
            {
                if (toggle.group != 0) toggle.value = true;
                else toggle.value = !toggle.value;
            }
        }
        finally { currentTouch = before; }
    }

    /// <summary>
    /// A drag over go by delta (screen units): OnPress(true), OnDragStart, OnDrag(delta), OnDragEnd,
    /// OnPress(false) to its components and the same to its UIEventListener; the scroll view on go
    /// or on its nearest parent that has one moves by delta.
    /// </summary>
    public static void Drag(GameObject go, Vector2 delta)
    {
        if (go == null || !go.activeInHierarchy) return;
        GameObject before = currentTouch;
        currentTouch = go;
        try
        {
            UIEventListener listener = NGUIComponents.First<UIEventListener>(go);
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            if (listener != null && listener.onPress != null) listener.onPress(go, true);
            go.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
            if (listener != null && listener.onDragStart != null) listener.onDragStart(go);
            go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
            if (listener != null && listener.onDrag != null) listener.onDrag(go, delta);

            UIScrollView view = NGUIComponents.InParents<UIScrollView>(go);
            if (view != null && view.enabled) view.Drag(delta);

            go.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
            if (listener != null && listener.onDragEnd != null) listener.onDragEnd(go);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (listener != null && listener.onPress != null) listener.onPress(go, false);
        }
        finally { currentTouch = before; }
    }

    /// <summary>
    /// Typing text into go's field and pressing Enter: the UIInput (added if go has none) takes the
    /// text as its value, which runs its onChange, and then its onSubmit runs.
    /// </summary>
    public static void Type(GameObject go, string text)
    {
        if (go == null) return;
        UIInput input = NGUIComponents.First<UIInput>(go);
        if (input == null) input = go.GetComponent<UIInput>();
        if (input == null) input = go.AddComponent<UIInput>();
        selectedObject = go;
        input.value = text;
        input.Submit();
    }
}
