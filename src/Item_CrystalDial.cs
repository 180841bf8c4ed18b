using UnityEngine;

public class Item_CrystalDial : MonoBehaviour
{
    UILabel labShowTip;
    UISprite sprIcon;

    bool bInit = false;

    public int rewardNum;
    void InitComponent()
    {
        if(bInit)
        {
            return;
        }
        bInit = true;

        labShowTip = transform.FindChild("LabNum").GetComponent<UILabel>();
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
    }
    public void SetData(CystalGoods cg)
    {
        InitComponent();
        
        // When isShowName is nonzero, a localized name is shown instead of the quantity. The
        // number is always stored in rewardNum.
        labShowTip.text = cg.isShowName != 0 ? UnitySingleton<DataManager>.Instance.GetString(cg.ShowName) : cg.num.ToString();
        sprIcon.spriteName = cg.IconName;
        rewardNum = cg.num;
    }
}
