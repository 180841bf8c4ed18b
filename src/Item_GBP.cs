using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Tooltip panel for base stats; uses the "_Lab" and "LabPro" labels, and only LabPro gets written
/// here.
/// </summary>
public class Item_GBP : MonoBehaviour
{
    UILabel labpro_;
    UILabel labpro;
    bool bInit;
    //显示goods基础属性
    void InitCompent()
    {
        // Child lookups run once; later calls reuse the cached labels.
        if (bInit)
            return;
        bInit = true;
        labpro_ = transform.FindChild("_Lab").GetComponent<UILabel>();
        labpro = transform.FindChild("LabPro").GetComponent<UILabel>();
    }


    /// <summary>
    /// Lists base stats without upgrade bonuses; one line per stat, with no leading or trailing
    /// newline.
    /// </summary>
    void SetDataByNoUpgrade(List<PropertyBase> addInfo, int specialDesc)
    {
        string text = string.Empty;

        for (int i = 0; i < addInfo.Count; ++i)
        {
            // Only addon types 2000 to 2020 inclusive count as base stats; everything else goes to
            // other panels.
            if (addInfo[i].Type > 2020 || addInfo[i].Type < 2000)
            {
                continue;
            }

            // Types 2006 and 2007 are skipped even though they fall inside the range.
            if (addInfo[i].Type == 2006 || addInfo[i].Type == 2007)
            {
                continue;
            }

            string tmp = string.Empty;
            // Type 2001 is formatted from both Value and Value2, for example a 10 to 20 attack
            // range, through the attack helper.
            if (addInfo[i].Type == 2001)
            {
                tmp = UnitySingleton<DataManager>.Instance.GetATKAddtionProString(":", addInfo[i].Value, addInfo[i].Value2);
            }
            else
            {
                tmp = UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(addInfo[i].Type, addInfo[i].Value);
            }

            // Stats whose formatter returns an empty string add no line, so no blank rows appear.
            if (string.IsNullOrEmpty(tmp))
                continue;

            if (!string.IsNullOrEmpty(text))
            {
                text += "\n";
            }

            text += tmp;
        }

        // A positive id adds one extra localized line after the stats; zero or below adds nothing.
        if (specialDesc > 0)
        {
            text = string.Concat(text, "\n", UnitySingleton<DataManager>.Instance.GetString(specialDesc));
        }
        labpro.text = text;
    }

    /// <summary>
    /// Either argument may be null but not both; gd is looked up from gs.OrgName when missing.
    /// </summary>
    public void ShowWingInfo(Goods gs, GoodsData gd)
    {
        if (gs == null && gd == null)
            return;
        InitCompent();
        if(gd == null)
        {
            gd = UnitySingleton<GoodsManager>.Instance.GetGoods(gs.OrgName);
        }

        WingRefineInfo wingInfo = UnitySingleton<DataManager>.Instance.GetWingRefineInfo(gd.GoodIndex);
        // Goods with no wing refine entry leave the label unchanged.
        if (wingInfo == null)
            return;

        string strPro = string.Empty;

        int speed = gd.GetAddValue(EGOODS_ADDON_PRO.EGAP_WING_SPEED);
        strPro += string.Format(UnitySingleton<DataManager>.Instance.GetString(501712), speed) + "\n";

        // With no instance, only the table's initial and max ranges show; with an instance, its
        // current value shows in front of the range.
        if (gs == null)
        {
            strPro += string.Format(UnitySingleton<DataManager>.Instance.GetString(501710), wingInfo.InitHp, wingInfo.MaxHP) + "\n";
            // Raise rates are stored in hundredths, so 250 is shown as 2.5.
            strPro += string.Format(UnitySingleton<DataManager>.Instance.GetString(501711), wingInfo.InitRaiseRate / 100.0f, wingInfo.MaxRaiseRate / 100.0f) + "\n";
        }
        else
        {
            int hp = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_WING_HP);
            strPro += string.Format(UnitySingleton<DataManager>.Instance.GetString(501714), hp, wingInfo.InitHp, wingInfo.MaxHP) + "\n";

            int raise = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_WING_RAISERATE);
            strPro += string.Format(UnitySingleton<DataManager>.Instance.GetString(501715), raise / 100.0f, wingInfo.InitRaiseRate / 100.0f, wingInfo.MaxRaiseRate / 100.0f) + "\n";
        }

        strPro += UnitySingleton<DataManager>.Instance.GetString(501713);
        labpro.text = strPro;
    }

    /// <summary>
    /// With bShowUpgrade false or no instance, this falls back to the plain listing; otherwise each
    /// stat gets the instance's upgrade bonus appended.
    /// </summary>
    public void SetData(Goods gs, List<PropertyBase> addInfo, bool bShowUpgrade, int specialDesc)
    {
        InitCompent();

        if (!bShowUpgrade || gs == null)
        {
            SetDataByNoUpgrade(addInfo, specialDesc);
            return;
        }

        string text = string.Empty;
        for (int i = 0; i < addInfo.Count; ++i)
        {
            if (addInfo[i].Type > 2020 || addInfo[i].Type < 2000)
            {
                continue;
            }

            if (addInfo[i].Type == 2006 || addInfo[i].Type == 2007)
            {
                continue;
            }

            string tmp = string.Empty;
            if (addInfo[i].Type == 2001)
            {
                tmp = UnitySingleton<DataManager>.Instance.GetATKAddtionProString(":", addInfo[i].Value, addInfo[i].Value2);
            }
            else
            {
                tmp = UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(addInfo[i].Type, addInfo[i].Value);
            }

            EGOODS_ADDON_PRO type = (EGOODS_ADDON_PRO)addInfo[i].Type;
            // The client-only attack type has no bonus of its own, so its bonus is read from the
            // base min attack addon.
            if (type == EGOODS_ADDON_PRO.EGAP_BASE_ATK_ADD_CLIENT)
                type = EGOODS_ADDON_PRO.EGAP_BASE_MIN_ATK;
            int addv = gs.GetAddValue(type);
            // Bonuses of zero or below are not shown.
            if (addv > 0)
            {
                tmp += string.Format(UnitySingleton<DataManager>.Instance.GetString(501107), addv);
            }

            if (string.IsNullOrEmpty(tmp))
                continue;

            if (!string.IsNullOrEmpty(text))
            {
                text += "\n";
            }

            text += tmp;
        }

        if (specialDesc > 0)
        {
            text = string.Concat(text, "\n", UnitySingleton<DataManager>.Instance.GetString(specialDesc));
        }
        labpro.text = text;
    }
}
