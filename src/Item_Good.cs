using UnityEngine;

/// <summary>
/// One goods slot: the goods' icon in its quality frame and the number of it.
/// </summary>
public class Item_Good : MonoBehaviour
{
    bool bInit = false;
    UISprite sprIcon;
    UISprite sprQuality;
    UILabel labNum;

    /// <summary>
    /// The goods shown; null for none.
    /// </summary>
    public GoodsData goodsData;
    /// <summary>
    /// The player's goods shown, when the slot shows one the player holds; else null.
    /// </summary>
    public Goods goods;
    /// <summary>
    /// Whether a click on the slot is to show the goods' tip.
    /// </summary>
    public bool bShowTip;
    /// <summary>
    /// Where the slot is (the goods tip opened from it offers that place's actions), and whether
    /// the slot takes clicks.
    /// </summary>
    public GoodsPosType posType = GoodsPosType.OtherDefault;
    public bool bCanClick;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        sprQuality = transform.FindChild("SprQuality").GetComponent<UISprite>();
        labNum = transform.FindChild("LabNum").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows that goods (null: an empty slot) and its number (0 or less: no number).
    /// </summary>
    public void SetData(GoodsData gd, long num = 0, bool bShowTip = true)
    {
        InitComponent();
        goodsData = gd;
        goods = null;
        this.bShowTip = bShowTip;
        sprIcon.color = Color.white;
        if (gd == null)
        {
            sprIcon.spriteName = string.Empty;
            sprQuality.enabled = false;
        }
        else
        {
            sprIcon.spriteName = gd.IconName;
            gd.SetQualitySprite(sprQuality);
        }
        labNum.text = num > 0 ? Helper.GetNumShowString(num, 0) : string.Empty;
    }

    /// <summary>
    /// Shows a goods the player holds: its kind, from the goods table, and the number.
    /// </summary>
    public void SetData(Goods gs, long num, bool bShowTip = true)
    {
        SetData(gs == null ? null : UnitySingleton<GoodsManager>.Instance.GetGoods(gs.OrgName), num, bShowTip);
        goods = gs;
    }

    /// <summary>
    /// Shows a goods the player holds and the number of it (a single one shows no number).
    /// </summary>
    public void SetData(Goods gs)
    {
        SetData(gs, gs != null && gs.Amount > 1 ? gs.Amount : 0);
    }

    /// <summary>
    /// Shows an empty slot, with the icon emptySprite when one is given.
    /// </summary>
    public void ShowEmpty(string emptySprite = null)
    {
        SetData((GoodsData)null);
        sprIcon.spriteName = emptySprite ?? string.Empty;
    }

    /// <summary>
    /// Shows the number held against the number needed, "has/need", in red while short.
    /// </summary>
    public void SetNumShow(int need, int has)
    {
        InitComponent();
        string text = has + "/" + need;
        labNum.text = has < need ? MyColor.GetColor(text, EMyColor.Red) : text;
    }

    /// <summary>
    /// Shows the number num; a single one only when showOne is set.
    /// </summary>
    public void SetNumShow(int num, bool showOne)
    {
        InitComponent();
        labNum.text = num > 1 || (showOne && num == 1) ? Helper.GetNumShowString((long)num, 0) : string.Empty;
    }

    /// <summary>
    /// Shows that text as the number (such as "3/5").
    /// </summary>
    public void SetNumString(string text)
    {
        InitComponent();
        labNum.text = text;
    }

    /// <summary>
    /// Greys the icon (the goods is lacking), or shows it in its own colour again; SetData shows
    /// it in its own colour.
    /// </summary>
    public void SetIconColorGray(bool gray)
    {
        InitComponent();
        sprIcon.color = gray ? Color.gray : Color.white;
    }

    /// <summary>
    /// A tap on a slot that shows tips opens the goods tip for its goods: the player's own goods
    /// (with the actions of posType), else the table's goods.
    /// </summary>
    void OnClick()
    {
        if (!bShowTip || goodsData == null)
            return;
        if (goods != null)
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(goods, posType);
        else
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(goodsData, posType);
    }

    /// <summary>
    /// Sets where the slot is and whether it takes clicks.
    /// </summary>
    public void Init(GoodsPosType posType, bool bCanClick = false)
    {
        this.posType = posType;
        this.bCanClick = bCanClick;
    }
}
