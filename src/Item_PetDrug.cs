using UnityEngine;

/// <summary>
/// One pet feed of the pet window's feed view (UIPet's UI_PetFit/Item_PetDrug1..3): the feed's
/// icon, how many the player holds, and a red dot while the shown pet can eat it.
/// </summary>
public class Item_PetDrug : MonoBehaviour
{
    private PetFeed curFeed;
    private uint haveNum = 0;

    private bool bInit = false;
    private UISprite sprIcon;
    private UILabel labNum;
    private GameObject objRedTip;

    void InitComponent()
    {
        if (bInit) return;
        bInit = true;
        sprIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        labNum = transform.FindChild("Lab_Num").GetComponent<UILabel>();
        objRedTip = transform.FindChild("sprRedPoint").gameObject;
    }

    public void SetData(PetFeed feed, uint num)
    {
        InitComponent();
        curFeed = feed;
        haveNum = num;
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(feed.id);
        sprIcon.spriteName = gd == null ? string.Empty : gd.IconName;
        labNum.text = num.ToString();
    }

    /// <summary>
    /// The red dot shows while the player holds this feed and the shown pet (UIPet.CurShowPet)
    /// is below the player's level, so it can still be fed.
    /// </summary>
    public void CheckShowRedTip()
    {
        InitComponent();
        PetData pet = UIPet.CurShowPet;
        objRedTip.SetActive(haveNum > 0 && pet != null && pet.level < UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel);
    }
}
