using UnityEngine;

/// <summary>
/// The system settings screen's choices, kept in PlayerPrefs: each change is saved at once and
/// Init reads them back at start.
/// </summary>
public class SysSetting
{
    int maxShowNum = 20;
    int effectQuality = 2;
    int shadowQuality = 1;
    bool hideHeadShow;
    bool hideHurtShow;
    bool hideOtherModel;
    bool retainTeamModel = true;
    bool retainTradeModel = true;
    bool retainOtherTeamModel;
    bool retainOtherTradeModel;
    bool autoSellGood;

    /// <summary>
    /// Each field's initializer is the default used when its key was never saved, so the getters
    /// show saved choices only after Init has run.
    /// </summary>
    public void Init()
    {
        maxShowNum = PlayerPrefs.GetInt("Sys_MaxShowNum", maxShowNum);
        effectQuality = PlayerPrefs.GetInt("Sys_EffectQuality", effectQuality);
        shadowQuality = PlayerPrefs.GetInt("Sys_ShadowQuality", shadowQuality);
        hideHeadShow = GetBool("Sys_HideHeadShow", hideHeadShow);
        hideHurtShow = GetBool("Sys_HideHurtShow", hideHurtShow);
        hideOtherModel = GetBool("Sys_HideOtherModel", hideOtherModel);
        retainTeamModel = GetBool("Sys_RetainTeamModel", retainTeamModel);
        retainTradeModel = GetBool("Sys_RetainTradeModel", retainTradeModel);
        retainOtherTeamModel = GetBool("Sys_RetainOtherTeamModel", retainOtherTeamModel);
        retainOtherTradeModel = GetBool("Sys_RetainOtherTradeModel", retainOtherTradeModel);
        autoSellGood = GetBool("Sys_AutoSellGood", autoSellGood);
    }

    /// <summary>
    /// Booleans are stored as 0 or 1. Any stored int other than 1 reads as false, so a stored 2
    /// gives false.
    /// </summary>
    static bool GetBool(string key, bool value)
    {
        return PlayerPrefs.GetInt(key, value ? 1 : 0) == 1;
    }

    /// <summary>
    /// Saving on every call writes the prefs to disk at once, so a change survives a crash, at the
    /// cost of one write per change.
    /// </summary>
    static void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Setters store any value without a range check and write even when it is unchanged. Each key
    /// must match the one Init reads back.
    /// </summary>
    public int MaxShowNum { get { return maxShowNum; } set { maxShowNum = value; Set("Sys_MaxShowNum", value); } }
    public int EffectQuality { get { return effectQuality; } set { effectQuality = value; Set("Sys_EffectQuality", value); } }
    public int ShadowQuality { get { return shadowQuality; } set { shadowQuality = value; Set("Sys_ShadowQuality", value); } }
    public bool HideHeadShow { get { return hideHeadShow; } set { hideHeadShow = value; Set("Sys_HideHeadShow", value ? 1 : 0); } }
    public bool HideHurtShow { get { return hideHurtShow; } set { hideHurtShow = value; Set("Sys_HideHurtShow", value ? 1 : 0); } }
    public bool HideOtherModel { get { return hideOtherModel; } set { hideOtherModel = value; Set("Sys_HideOtherModel", value ? 1 : 0); } }
    public bool RetainTeamModel { get { return retainTeamModel; } set { retainTeamModel = value; Set("Sys_RetainTeamModel", value ? 1 : 0); } }
    public bool RetainTradeModel { get { return retainTradeModel; } set { retainTradeModel = value; Set("Sys_RetainTradeModel", value ? 1 : 0); } }
    public bool RetainOtherTeamModel { get { return retainOtherTeamModel; } set { retainOtherTeamModel = value; Set("Sys_RetainOtherTeamModel", value ? 1 : 0); } }
    public bool RetainOtherTradeModel { get { return retainOtherTradeModel; } set { retainOtherTradeModel = value; Set("Sys_RetainOtherTradeModel", value ? 1 : 0); } }
    public bool AutoSellGood { get { return autoSellGood; } set { autoSellGood = value; Set("Sys_AutoSellGood", value ? 1 : 0); } }
}
