// Stand-in for the NGUI library: panels and layout (UIPanel, UIGrid, UITable, UIScrollView,
// SpringPanel, UIWrapContent). Layout does the plain arithmetic: grids and tables set their
// children's local positions, scroll views and springs move at once.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A layer of the interface: its widgets' depth, alpha and clipping.</summary>
public class UIPanel : UIRect
{
    /// <summary>How the panel picks the render queue of its draw calls.</summary>
    public enum RenderQueue { Automatic, StartAt, Explicit }

    float mAlpha = 1f;

    public int depth;
    public int sortingOrder;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;

    /// <summary>Clip rectangle: x, y of its centre and z, w its width and height (0 = not clipped).</summary>
    public Vector4 baseClipRegion;

    /// <summary>How far the clip rectangle has been moved (scrolling moves it against the panel).</summary>
    public Vector2 clipOffset;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>The visible size: the clip rectangle's, or the screen's when the panel does not clip.</summary>
    public Vector2 GetViewSize()
    {
        if (baseClipRegion.z > 0f && baseClipRegion.w > 0f)
            return new Vector2(baseClipRegion.z, baseClipRegion.w);
        return new Vector2(Screen.width, Screen.height);
    }

    public override string Describe()
    {
        string s = "UIPanel depth=" + depth;
        if (mAlpha < 1f) s += " alpha=" + F(mAlpha);
        if (clipOffset.x != 0f || clipOffset.y != 0f) s += " clipOffset=(" + F(clipOffset.x) + "," + F(clipOffset.y) + ")";
        return s;
    }
}

/// <summary>Shared by UIGrid and UITable: which children they lay out and in which order.</summary>
internal static class NGUILayout
{
    /// <summary>
    /// The children of t to lay out: active ones only when hideInactive; sorted by name
    /// (alphabetic), by position, or by a custom comparison; else in sibling order.
    /// </summary>
    internal static List<Transform> Children(Transform t, bool hideInactive, UIGrid.Sorting sorting, Comparison<Transform> custom)
    {
        var list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
        }
        Comparison<Transform> cmp = null;
        switch (sorting)
        {
            case UIGrid.Sorting.Alphabetic: cmp = (a, b) => string.CompareOrdinal(a.name, b.name); break;
            case UIGrid.Sorting.Horizontal: cmp = (a, b) => a.localPosition.x.CompareTo(b.localPosition.x); break;
            case UIGrid.Sorting.Vertical: cmp = (a, b) => b.localPosition.y.CompareTo(a.localPosition.y); break;
            case UIGrid.Sorting.Custom: cmp = custom; break;
        }
        if (cmp != null)
        {
            // A stable sort: equal keys keep sibling order.
            var indexed = new List<KeyValuePair<int, Transform>>();
            for (int i = 0; i < list.Count; i++) indexed.Add(new KeyValuePair<int, Transform>(i, list[i]));
            indexed.Sort((a, b) => { int r = cmp(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
            for (int i = 0; i < list.Count; i++) list[i] = indexed[i].Value;
        }
        return list;
    }
}

/// <summary>
/// Lays its children out in cells of cellWidth x cellHeight: in rows (Horizontal) or columns
/// (Vertical) of maxPerLine (0 = one line), the first child at (0,0), x growing right, y down.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical, CellSnap }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public delegate void OnReposition();

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    /// <summary>Set to reposition in the next Update.</summary>
    public bool repositionNow;

    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;

    /// <summary>Old form of sorting by name.</summary>
    public bool sorted
    {
        get { return sorting == Sorting.Alphabetic; }
        set { sorting = value ? Sorting.Alphabetic : Sorting.None; }
    }

    void Start() => Reposition();

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>The children the grid lays out, in its order.</summary>
    public List<Transform> GetChildList() => NGUILayout.Children(transform, hideInactive, sorting, onCustomSort);

    /// <summary>The index-th child in the grid's order, or null.</summary>
    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    public int GetIndex(Transform child) => GetChildList().IndexOf(child);

    /// <summary>Sets every laid-out child's local position (z kept) by its place in the order.</summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            Transform t = list[i];
            Vector3 p = t.localPosition;
            if (arrangement == Arrangement.CellSnap)
            {
                if (cellWidth > 0) p.x = Mathf.Round(p.x / cellWidth) * cellWidth;
                if (cellHeight > 0) p.y = Mathf.Round(p.y / cellHeight) * cellHeight;
            }
            else
            {
                int along = maxPerLine > 0 ? i % maxPerLine : i;
                int across = maxPerLine > 0 ? i / maxPerLine : 0;
                if (arrangement == Arrangement.Horizontal) { p.x = along * cellWidth; p.y = -across * cellHeight; }
                else { p.x = across * cellWidth; p.y = -along * cellHeight; }
            }
            t.localPosition = p;
        }
        if (onReposition != null) onReposition();
    }
}

/// <summary>
/// Lays its children out in a table of `columns` columns (0 = all in one row), each cell as large
/// as the widget bounds of its child, with padding between; rows go down (or up).
/// </summary>
public class UITable : MonoBehaviour
{
    public enum Direction { Down, Up }

    public delegate void OnReposition();

    /// <summary>Children per row; the stand-in starts at 1, a vertical list.</summary>
    public int columns = 1;
    public Direction direction = Direction.Down;
    public UIGrid.Sorting sorting = UIGrid.Sorting.None;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;

    /// <summary>Set to reposition in the next Update.</summary>
    public bool repositionNow;

    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;

    void Start() => Reposition();

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public List<Transform> GetChildList() => NGUILayout.Children(transform, hideInactive, sorting, onCustomSort);

    /// <summary>Places each child so that its widget bounds fill its cell from the top left.</summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : Math.Max(1, list.Count);
        int rows = (list.Count + cols - 1) / cols;
        var bounds = new Bounds[list.Count];
        var colWidth = new float[cols];
        var rowHeight = new float[Math.Max(rows, 1)];
        for (int i = 0; i < list.Count; i++)
        {
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
            Vector3 ls = list[i].localScale;
            float w = bounds[i].size.x * ls.x, h = bounds[i].size.y * ls.y;
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], w);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], h);
        }
        float y = 0f;
        for (int r = 0; r < rows; r++)
        {
            float x = 0f;
            for (int c = 0; c < cols; c++)
            {
                int i = r * cols + c;
                if (i >= list.Count) break;
                Transform t = list[i];
                Vector3 ls = t.localScale;
                Bounds b = bounds[i];
                Vector3 p = t.localPosition;
                p.x = x + padding.x - b.min.x * ls.x;
                p.y = direction == Direction.Down
                    ? -(y + padding.y) - b.max.y * ls.y
                    : (y + padding.y) - b.min.y * ls.y;
                t.localPosition = p;
                x += colWidth[c] + padding.x * 2f;
            }
            y += rowHeight[r] + padding.y * 2f;
        }
        if (onReposition != null) onReposition();
    }
}

/// <summary>
/// A panel whose content the player drags. Moving the content moves the panel's transform and
/// shifts its clip offset the other way, so the clip rectangle stays put on the screen.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

    public delegate void OnDragNotification();

    /// <summary>Which axes a drag moves; the stand-in starts Unrestricted (both).</summary>
    public Movement movement = Movement.Unrestricted;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public float scrollWheelFactor = 0.25f;

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    Vector3 mMoved;

    public UIPanel panel => NGUIComponents.First<UIPanel>(gameObject);

    public bool canMoveHorizontally => movement == Movement.Horizontal || movement == Movement.Unrestricted ||
        (movement == Movement.Custom && customMovement.x != 0f);

    public bool canMoveVertically => movement == Movement.Vertical || movement == Movement.Unrestricted ||
        (movement == Movement.Custom && customMovement.y != 0f);

    /// <summary>Moves the content by relative (local units).</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
        mMoved += relative;
    }

    /// <summary>Moves the content by absolute (same as relative: no rotation or scale here).</summary>
    public void MoveAbsolute(Vector3 absolute) => MoveRelative(absolute);

    /// <summary>A drag of delta, kept to the axes the view moves on (host's drag, via UICamera).</summary>
    public void Drag(Vector2 delta)
    {
        Vector3 d = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
        if (movement == Movement.Custom) d = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
        if (onDragStarted != null) onDragStarted();
        DisableSpring();
        MoveRelative(d);
        if (onDragFinished != null) onDragFinished();
    }

    /// <summary>Takes back every move made by dragging and springing: the content is back at its start.</summary>
    public void ResetPosition()
    {
        if (mMoved != Vector3.zero) MoveRelative(-mMoved);
        mMoved = Vector3.zero;
    }

    /// <summary>Stops the spring moving the content.</summary>
    public void DisableSpring()
    {
        SpringPanel sp = NGUIComponents.First<SpringPanel>(gameObject);
        if (sp != null) sp.enabled = false;
    }

    /// <summary>Nothing restricts the content here; kept for callers.</summary>
    public bool RestrictWithinBounds(bool instant) => false;

    public void UpdatePosition() { }

    public void UpdateScrollbars(bool recalculateBounds) { }

    public override string Describe() =>
        mMoved == Vector3.zero ? null : "UIScrollView moved=(" + UIRect.F(mMoved.x) + "," + UIRect.F(mMoved.y) + ")";
}

/// <summary>Springs a panel's content to a target position: here it gets there at once.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    /// <summary>The spring that is finishing.</summary>
    public static SpringPanel current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    bool mFinishPending;

    /// <summary>Moves go's content to pos (as its scroll view, if it has one, does); onFinished runs next Update.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = NGUIComponents.First<SpringPanel>(go);
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        sp.MoveToTarget();
        return sp;
    }

    void MoveToTarget()
    {
        Vector3 delta = target - transform.localPosition;
        UIScrollView sv = NGUIComponents.First<UIScrollView>(gameObject);
        if (sv != null) sv.MoveRelative(delta);
        else
        {
            transform.localPosition = target;
            UIPanel p = NGUIComponents.First<UIPanel>(gameObject);
            if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - delta.x, p.clipOffset.y - delta.y);
        }
        mFinishPending = true;
    }

    void Update()
    {
        bool fire = mFinishPending;
        mFinishPending = false;
        enabled = false;
        if (fire && onFinished != null)
        {
            SpringPanel before = current;
            current = this;
            try { onFinished(); }
            finally { current = before; }
        }
    }
}

/// <summary>
/// Reuses a few children for a long list: each child stands for the item at its place
/// (realIndex), and onInitializeItem fills it. Children are itemSize apart, going down (or right
/// when the scroll view above moves horizontally). realIndex is 0 for the first place, then
/// negative going down, positive going right; minIndex..maxIndex bound it when they differ.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public bool cullContent = true;
    public int minIndex;
    public int maxIndex;
    public OnInitializeItem onInitializeItem;

    protected bool horizontal
    {
        get
        {
            UIScrollView sv = NGUIComponents.InParents<UIScrollView>(gameObject);
            return sv != null && sv.movement == UIScrollView.Movement.Horizontal;
        }
    }

    protected List<Transform> Children()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
        return list;
    }

    /// <summary>Places the children by name, itemSize apart, then fills them (WrapContent).</summary>
    public virtual void SortAlphabetically()
    {
        List<Transform> list = Children();
        list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        Place(list);
    }

    /// <summary>Places the children in their current order along the axis, itemSize apart, then fills them.</summary>
    public virtual void SortBasedOnScrollMovement()
    {
        List<Transform> list = Children();
        bool h = horizontal;
        list.Sort((a, b) => h ? a.localPosition.x.CompareTo(b.localPosition.x) : b.localPosition.y.CompareTo(a.localPosition.y));
        Place(list);
    }

    void Place(List<Transform> list)
    {
        bool h = horizontal;
        for (int i = 0; i < list.Count; i++)
            list[i].localPosition = h ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        WrapContent();
    }

    /// <summary>Calls onInitializeItem for every child whose place is within minIndex..maxIndex.</summary>
    public virtual void WrapContent()
    {
        List<Transform> list = Children();
        bool h = horizontal;
        for (int i = 0; i < list.Count; i++)
        {
            Transform t = list[i];
            int real = itemSize == 0 ? 0 : Mathf.RoundToInt((h ? t.localPosition.x : t.localPosition.y) / itemSize);
            if (minIndex != maxIndex && (real < minIndex || real > maxIndex)) continue;
            UpdateItem(t, i, real);
        }
    }

    protected virtual void UpdateItem(Transform item, int index, int realIndex)
    {
        if (onInitializeItem != null) onInitializeItem(item.gameObject, index, realIndex);
    }
}
