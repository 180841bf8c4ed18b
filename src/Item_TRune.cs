using UnityEngine;

/// <summary>
/// A row of the rune list (UITotemList): a rune's icon, name and level, whether it is equipped,
/// and greyed when its property is already equipped in another slot.
/// </summary>
public class Item_TRune : MonoBehaviour
{
    bool bInit;

    UISprite sprIcon;
    UILabel labName;
    GameObject objEquip;

    MyTotemRuneInfo rune;
    int realIndex;
    bool canEquip;

    /// <summary>
    /// The row's place in the list: 0 for the first, -n for the (n + 1)th (UIMyWrapContent).
    /// </summary>
    public int RealIndex
    {
        get { return realIndex; }
    }

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;

        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        labName = transform.FindChild("LabInfo").GetComponent<UILabel>();
        objEquip = transform.FindChild("SprEquip").gameObject;
    }

    /// <summary>
    /// Shows that rune in the row; type is the list's type (UITotemList), index the row's place,
    /// bCanEquip false when its property is equipped in another slot.
    /// </summary>
    public void SetData(MyTotemRuneInfo info, int type, int index, bool bCanEquip)
    {
        InitComponent();
        gameObject.SetActive(true);

        rune = info;
        realIndex = index;
        canEquip = bCanEquip;

        ShowRune();
    }

    /// <summary>
    /// Shows the row's rune again as the player now holds it (its level may have changed).
    /// </summary>
    public void RefreshData()
    {
        if (rune == null || !gameObject.activeSelf)
            return;
        MyTotemRuneInfo now = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetRuneByID(rune.TotemRuneID);
        if (now != null)
            rune = now;
        ShowRune();
    }

    void ShowRune()
    {
        InitComponent();
        TotemRuneInfo info = UnitySingleton<DataManager>.Instance.GetTotemRuneByIndex(rune.TotemRuneIndex);
        sprIcon.spriteName = info == null ? string.Empty : info.iconName;
        sprIcon.color = canEquip ? Color.white : Color.gray;
        labName.text = (info == null ? string.Empty : info.GetName()) + "LV." + rune.TotemRuneLevel;
        objEquip.SetActive(rune.IsEquip);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
