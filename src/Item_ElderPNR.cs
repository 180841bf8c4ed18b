using UnityEngine;

/// <summary>
/// One requirement line for an elder, with a tick or cross sprite.
/// </summary>
public class Item_ElderPNR : MonoBehaviour {
    private UILabel labDesc;
    private UILabel labInfo;
    private UISprite sprReach;

    private bool bCanClick;

    private uint goodsIndex = 0;

    private bool bInit = false;
    private void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        labDesc = transform.FindChild("LabDesc").GetComponent<UILabel>();
        labInfo = transform.FindChild("LabInfo").GetComponent<UILabel>();
        sprReach = transform.FindChild("sprReach").GetComponent<UISprite>();
    }

    public void SetData(ElderCommandInfo eci)
    {
        InitComponent();
        labDesc.text = UnitySingleton<DataManager>.Instance.GetString(eci.DescID);
        // Types 3 to 12 are equipment requirements whose item can be clicked for its tip; 13 and
        // above are level checks.
        bCanClick = eci.Type >= 3 && eci.Type < 13;
        // Types 13 and 14 check weapon and armour upgrade level, 15 checks GenieLevel; any other
        // type from 13 up sets no text and shows a cross.
        if (eci.Type >= 13)
        {
            bool bReach = false;
            switch (eci.Type)
            {
                case 13:
                    {
                        bReach = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyWeaponEquipIsUpgradeLevel(eci.myValue);
                        labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500138), eci.myValue);
                    }
                    break;
                case 14:
                    {
                        bReach = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyArmorEquipIsUpgradeLevel(eci.myValue);
                        labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500138), eci.myValue);
                    }
                    break;
                case 15:
                    {
                        bReach = UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieLevel >= eci.myValue;
                        labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500139), eci.myValue);
                    }
                    break;
            }
            sprReach.spriteName = bReach ? "duigou" : "duicha";
        }
        else
        {
            // For types below 13 myValue is a goods index; it is met when the equipped item in
            // that slot has at least the same step level and quality.
            goodsIndex = (uint)eci.myValue;
            GoodsData goodD = UnitySingleton<GoodsManager>.Instance.GetGoods(eci.myValue);
            if (goodD != null)
            {
                labInfo.text = "[u]" + goodD.GetName(true) + "[/u]";
                Goods equip = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipment(goodD.EquipPos);
                if (equip != null)
                {
                    GoodsData equipG = UnitySingleton<GoodsManager>.Instance.GetGoods(equip.OrgName);
                    bool bReach = equipG.StepLv >= goodD.StepLv && equipG.Quality >= goodD.Quality;
                    sprReach.spriteName = bReach ? "duigou" : "duicha";
                }
                else
                    sprReach.spriteName = "duicha";
            }
        }
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ClickEquip()
    {
        if (bCanClick && goodsIndex > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(UnitySingleton<GoodsManager>.Instance.GetGoods((int)goodsIndex), GoodsPosType.OtherDefault);
        }
    }
}
