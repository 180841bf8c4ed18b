using UnityEngine;

/// <summary>
/// One panel of the goods tip (UIGoodsTips): its top part (icon, name, time limit), middle part
/// (the goods' details) and bottom part, laid out one under the other. UIGoodsTipNormal and
/// UIGoodsTipEquip find and fill their own parts.
/// </summary>
public abstract class UIGoodsTipBase : MonoBehaviour
{
    /// <summary>
    /// The tip window the panel is in (where it was opened from: uigtips.curEnterType).
    /// </summary>
    protected UIGoodsTips uigtips;
    /// <summary>
    /// The goods shown: its kind, and the goods held (null when only the kind is shown).
    /// </summary>
    protected GoodsData gd;
    protected Goods gs;
    /// <summary>
    /// Whether a goods held is shown (gs is set), not only its kind.
    /// </summary>
    protected bool isRealGood;

    protected Transform tranTop;
    protected Transform tranMid;
    protected Transform tranBottom;
    protected UILabel labName;
    protected UILabel labLimit;
    protected Item_Good itemGood;
    /// <summary>
    /// The scroll bar of the middle part.
    /// </summary>
    protected UISprite sprProcess;

    /// <summary>
    /// The heights of the three parts, as the last SetSize laid them out.
    /// </summary>
    protected int top_size;
    protected int mid_size;
    protected int bottom_size;

    /// <summary>
    /// The panel's whole height: its three parts.
    /// </summary>
    public int ItemSize
    {
        get { return top_size + mid_size + bottom_size; }
    }

    /// <summary>
    /// Called once by the tip window that holds the panel.
    /// </summary>
    public void Init(UIGoodsTips tips)
    {
        uigtips = tips;
        InitComponent();
    }

    /// <summary>
    /// Finds the three parts; the panels find what is in them.
    /// </summary>
    protected virtual void InitComponent()
    {
        tranTop = transform.FindChild("Top");
        tranMid = transform.FindChild("Mid");
        tranBottom = transform.FindChild("Bottom");
    }

    /// <summary>
    /// Shows the goods: its kind gd, and the goods held gs (null: only the kind, as in a shop).
    /// bMain tells the panel of the goods asked about from the one of the goods worn it is
    /// compared with; both show alike.
    /// </summary>
    public void SetData(GoodsData gd, Goods gs, bool bMain)
    {
        this.gd = gd;
        this.gs = gs;
        gameObject.SetActive(true);
        SetAllData();
        SetSize();
    }

    /// <summary>
    /// Fills the top part: the goods' icon and number, its name in its quality's colour, and the
    /// time left of a time-limited goods held (the label is off for any other).
    /// </summary>
    protected virtual void SetAllData()
    {
        isRealGood = gs != null;
        itemGood.SetData(gd, gs != null ? gs.Amount : 0, false);
        labName.text = gd.GetName(true);
        labLimit.enabled = gs != null && gs.ExpireTime > 0;
        labLimit.text = labLimit.enabled ? Helper.GetTimeShowAll((int)((long)gs.ExpireTime - Global.ServerTimeForSecond)) : string.Empty;
    }

    protected void SetTopSize(int size)
    {
        top_size = size;
    }

    protected void SetMidSize(int size)
    {
        mid_size = size;
    }

    protected void SetBottomSize(int size)
    {
        bottom_size = size;
    }

    /// <summary>
    /// Lays the parts out one under the other from the top, by the sizes the panel set.
    /// </summary>
    protected virtual void SetSize()
    {
        tranMid.localPosition = new Vector3(tranMid.localPosition.x, tranTop.localPosition.y - top_size, 0f);
        tranBottom.localPosition = new Vector3(tranBottom.localPosition.x, tranMid.localPosition.y - mid_size, 0f);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The icon of the goods shown; empty for none.
    /// </summary>
    public string GetItemGoodIconName()
    {
        if (gd == null || gd.IconName == null)
            return string.Empty;
        return gd.IconName;
    }

    /// <summary>
    /// Draws the goods' icon from that atlas (the goods or the totem icons).
    /// </summary>
    public void SetSpriteAtlas(UIAtlas atlas)
    {
        itemGood.transform.FindChild("SprIcon").GetComponent<UISprite>().atlas = atlas;
    }
}
