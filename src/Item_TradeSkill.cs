/*
 * Displays one trade skill as a list row with its name, server level, description and icon, plus a
 * red marker when the next level has a positive cost that the family-contribution currency can
 * cover. SetData fills the row and caches the skill id and max level. RefreshMe reuses that cache
 * to update the level and marker. CheckMe toggles the selection mark, and a click records the id
 * for the trade skill window.
 */
using UnityEngine;

public class Item_TradeSkill : MonoBehaviour
{
    UILabel labName;   
    UILabel labLv;
    UILabel labDesc;
    GameObject objRed;
    GameObject objCheck;
    UISprite sprIcon;
    /// <summary>
    /// Cost of the next level. It is zero at max level, which keeps the red marker off.
    /// </summary>
    uint UpNeedGX = 0;
    int MaxSLv = 0;
    int m_sID;
    /// <summary>
    /// The child lookups run only once, guarded by bInit. RefreshMe does nothing until this has
    /// run.
    /// </summary>
    void InitComonent()
    {
        if (bInit) return;
        bInit = true;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        labLv = transform.FindChild("LabLv").GetComponent<UILabel>();
        labDesc = transform.FindChild("LabDesc").GetComponent<UILabel>();
        sprIcon = transform.FindChild("sprSkill").GetComponent<UISprite>();
        objCheck = transform.FindChild("Check").gameObject;
        objRed = transform.FindChild("ObjRed").gameObject;
    }
    public void SetData(TradeSkillInfo tsi)
    {       
        InitComonent();                
        // With null input the row keeps its earlier data and visibility.
        if (tsi==null)
              return;        
        labName.text = UnitySingleton<DataManager>.Instance.GetString(tsi.SkillNameIndex);
        int Lv = UnitySingleton<TradeManager>.Instance.GetTradeLevelInServer(tsi.Skillid);
        labLv.text = "Lv." + Lv;
        
        MaxSLv = tsi.MaxLevel;
        labDesc.text = UnitySingleton<DataManager>.Instance.GetString(tsi.DescID);
        m_sID = tsi.Skillid;              
        sprIcon.spriteName = tsi.IconName;
        // For example, with MaxLevel 5 and server level 3 this fetches the cost of level 4; at
        // level 5 the cost becomes 0.
        if (Lv<tsi.MaxLevel)
        {
            UpNeedGX = UnitySingleton<TradeManager>.Instance.GetTradeSkillCost(tsi.Skillid, Lv + 1);
        }
        else
        {
            UpNeedGX = 0;
        }
        objRed.SetActive(UpNeedGX > 0 && GameCurrency.GetCurrencyEnough(EMoneyList.EML_FAMILYCONT, (int)UpNeedGX));
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void RefreshMe()
    {
        if (!bInit) return;
        int Lv = UnitySingleton<TradeManager>.Instance.GetTradeLevelInServer(m_sID);
        if (Lv<MaxSLv)
        {
            UpNeedGX = UnitySingleton<TradeManager>.Instance.GetTradeSkillCost(m_sID, Lv + 1);
        }
        else
        {
            UpNeedGX = 0;
        }
        labLv.text = "Lv." + Lv;
        objRed.SetActive(UpNeedGX > 0 && GameCurrency.GetCurrencyEnough(EMoneyList.EML_FAMILYCONT, (int)UpNeedGX));
    }
    bool bInit = false;
    public void CheckMe(int CID)
    {        
        InitComonent();        
        objCheck.SetActive(CID == m_sID);        
    }
    void OnClick()
    {        
        // An id of zero, which is the value before any SetData, records nothing.
        if (m_sID>0)
        {            
            UITradeSkill.wantShowID = m_sID;            
        }        
    }    
}
