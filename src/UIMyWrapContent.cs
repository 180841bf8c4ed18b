/// <summary>
/// The game's wrap content (NGUI's UIWrapContent): a scrolled list that reuses a few item
/// objects. The window sets it up when it asks (InitThis) rather than on its Start, and has it
/// fill its items again when the data changes (WrapContentForce).
/// </summary>
public class UIMyWrapContent : UIWrapContent
{
    bool bInit;

    /// <summary>
    /// Sets the list up once: its items placed in name order along the scroll axis, itemSize
    /// apart, and filled.
    /// </summary>
    public void InitThis()
    {
        if (bInit)
            return;
        bInit = true;
        SortAlphabetically();
    }

    /// <summary>
    /// Fills every item again where it is, in minIndex..maxIndex or not (as NGUI fills them all
    /// the first time it wraps), so the window can hide the items past the end of its data.
    /// </summary>
    public void WrapContentForce()
    {
        System.Collections.Generic.List<UnityEngine.Transform> list = Children();
        bool h = horizontal;
        for (int i = 0; i < list.Count; i++)
        {
            UnityEngine.Transform t = list[i];
            int real = itemSize == 0 ? 0 : UnityEngine.Mathf.RoundToInt((h ? t.localPosition.x : t.localPosition.y) / itemSize);
            UpdateItem(t, i, real);
        }
    }
}
