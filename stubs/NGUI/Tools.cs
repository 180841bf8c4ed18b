// Stand-in for the NGUI library: its helper classes (NGUIText, NGUIMath, NGUITools) and HUDText,
// plus the empty DG.Tweening namespace that the game's code imports. Written from what the game
// calls: plain layout arithmetic, no drawing.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace DG.Tweening { }

/// <summary>Text settings and helpers.</summary>
public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    static readonly Regex Symbols = new Regex(
        @"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?(?:b|i|u|s|c|t|sub|sup)|/url|url=[^\]]*)\]",
        RegexOptions.CultureInvariant);

    /// <summary>The text without its encoding symbols ([ff0000], [-], [b] ...), i.e. what prints.</summary>
    public static string StripSymbols(string text) =>
        string.IsNullOrEmpty(text) ? (text ?? "") : Symbols.Replace(text, "");
}

/// <summary>Layout arithmetic.</summary>
public static class NGUIMath
{
    /// <summary>
    /// The bounds of every active widget under (and on) <paramref name="trans"/>, in trans's own
    /// space. A widget covers width x height centred on its transform; positions and scales of the
    /// transforms in between are applied (rotations are not). No widget gives empty bounds at zero.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans) =>
        CalculateRelativeWidgetBounds(trans, false);

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive)
    {
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        if (trans != null)
            Collect(trans, Vector3.zero, Vector3.one, considerInactive, ref any, ref min, ref max);
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        return new Bounds((min + max) * 0.5f, max - min);
    }

    static void Collect(Transform t, Vector3 offset, Vector3 scale, bool considerInactive,
        ref bool any, ref Vector3 min, ref Vector3 max)
    {
        if (!considerInactive && !t.gameObject.activeSelf) return;
        foreach (UIWidget w in NGUIComponents.All<UIWidget>(t.gameObject))
        {
            if (!considerInactive && !w.enabled) continue;
            Vector3 half = new Vector3(w.width * 0.5f * scale.x, w.height * 0.5f * scale.y, 0f);
            Vector3 lo = offset - new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), 0f);
            Vector3 hi = offset + new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), 0f);
            if (!any) { min = lo; max = hi; any = true; }
            else { min = Vector3.Min(min, lo); max = Vector3.Max(max, hi); }
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            Vector3 lp = c.localPosition;
            Vector3 cOffset = offset + new Vector3(lp.x * scale.x, lp.y * scale.y, lp.z * scale.z);
            Vector3 ls = c.localScale;
            Vector3 cScale = new Vector3(scale.x * ls.x, scale.y * ls.y, scale.z * ls.z);
            Collect(c, cOffset, cScale, considerInactive, ref any, ref min, ref max);
        }
    }
}

/// <summary>Helpers on game objects.</summary>
public static class NGUITools
{
    /// <summary>Fits the object's BoxCollider (if it has one) to its widgets' bounds.</summary>
    public static void UpdateWidgetCollider(GameObject go) => UpdateWidgetCollider(go, false);

    public static void UpdateWidgetCollider(GameObject go, bool considerInactive)
    {
        if (go == null) return;
        BoxCollider box = NGUIComponents.First<BoxCollider>(go);
        if (box == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, considerInactive);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
    }

    /// <summary>Fits that collider to the widgets' bounds of its object.</summary>
    public static void UpdateWidgetCollider(BoxCollider box, bool considerInactive)
    {
        if (box == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(box.transform, considerInactive);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
    }

    /// <summary>A new empty child of parent (layer and zero position/unit scale).</summary>
    public static GameObject AddChild(GameObject parent)
    {
        return Attach(parent, new GameObject("GameObject"));
    }

    /// <summary>A copy of prefab placed as a child of parent at zero position and unit scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null) return AddChild(parent);
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        return Attach(parent, go);
    }

    static GameObject Attach(GameObject parent, GameObject go)
    {
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }
}

/// <summary>
/// Floating text (hit numbers, notices): each Add shows a line that stays stayDuration seconds and
/// then fades for one more second. The stand-in keeps the lines and prints the live ones.
/// </summary>
public class HUDText : MonoBehaviour
{
    class Entry
    {
        public string text;
        public object color;
        public object kind;
        public float until;
    }

    readonly List<Entry> mList = new List<Entry>();

    public int fontSize = 20;

    /// <summary>Whether any line is showing.</summary>
    public bool isVisible => Live().Count > 0;

    /// <summary>
    /// Shows obj's text. color and kind are the game's own colour and placement values; icon is a
    /// sprite shown beside the text (kept as given).
    /// </summary>
    public void Add(object obj, object color, float stayDuration, object kind = null, int fontSize = 0, UIWidget icon = null)
    {
        if (obj == null) return;
        mList.Add(new Entry
        {
            text = obj.ToString(),
            color = color,
            kind = kind,
            until = Time.time + Mathf.Max(0f, stayDuration) + 1f,
        });
    }

    List<Entry> Live()
    {
        float now = Time.time;
        mList.RemoveAll(e => e.until < now);
        return mList;
    }

    public override string Describe()
    {
        List<Entry> live = Live();
        if (live.Count == 0) return "HUDText";
        return "HUDText text=\"" + live[live.Count - 1].text.Replace("\n", "\\n") + "\"" +
            (live.Count > 1 ? " (+" + (live.Count - 1) + ")" : "");
    }
}

/// <summary>
/// Component look-ups that never add: the Unity stand-in's GetComponent adds a missing concrete
/// component (as if the prefab held it), which the interface's own searches must not do.
/// </summary>
internal static class NGUIComponents
{
    public static T First<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        T[] all = go.GetComponents<T>();
        return all != null && all.Length > 0 ? all[0] : null;
    }

    public static T[] All<T>(GameObject go) where T : Component =>
        go == null ? new T[0] : (go.GetComponents<T>() ?? new T[0]);

    /// <summary>The first T on go or on one of its parents.</summary>
    public static T InParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T c = First<T>(t.gameObject);
            if (c != null) return c;
        }
        return null;
    }

    /// <summary>Every T on go and below it, active or not, parents before children.</summary>
    public static List<T> InChildren<T>(GameObject go) where T : Component
    {
        var list = new List<T>();
        if (go != null) Walk(go.transform, list);
        return list;
    }

    static void Walk<T>(Transform t, List<T> list) where T : Component
    {
        list.AddRange(All<T>(t.gameObject));
        for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), list);
    }
}
