using UnityEngine;

/// <summary>
/// One row of the stats list. Shows one or two player fight values for a base property id, as "a-b"
/// when a second value exists.
/// </summary>
public class Item_PropertyInfo : MonoBehaviour {

    UILabel labName;
    UILabel labProInfo;
    public int ItemProID;
    bool bInit = false;
    int psID1;
    int psID2;
    byte isFloat;
    byte isPercent;
    float floatScale;
    /// <summary>
    /// Lookups run on every call; bInit is set but never used to skip them.
    /// </summary>
    void InitComponent()
    {
        if (!bInit)
        {
            bInit = true;
        }
        labName = transform.FindChild("LabelName").GetComponent<UILabel>();
        labProInfo = transform.FindChild("LabelPro").GetComponent<UILabel>();
    }
    /// <summary>
    /// Zero or negative ids and unknown ids leave the row unchanged.
    /// </summary>
    public void InitData(int pID)
    {
        InitComponent();
        if (pID > 0)
        {
            ItemProID = pID;
            GameBasePropertyInfo tmpInfo = UnitySingleton<DataManager>.Instance.GetGameBaseProInfo(ItemProID);
            if (tmpInfo != null)
            {
                labName.text = UnitySingleton<DataManager>.Instance.GetString(tmpInfo.NameIndex);
                psID1 = tmpInfo.ServerAddID;
                psID2 = tmpInfo.ServerAddID2;
                floatScale = tmpInfo.FloatScale;
                isPercent = tmpInfo.ShowPercent;
                isFloat = tmpInfo.isFloat;
                ShowData();
            }
        }
    }
    public void InitData()
    {
        InitComponent();
        if (ItemProID > 0)
        {
            GameBasePropertyInfo tmpInfo = UnitySingleton<DataManager>.Instance.GetGameBaseProInfo(ItemProID);
            if (tmpInfo != null)
            {
                labName.text = UnitySingleton<DataManager>.Instance.GetString(tmpInfo.NameIndex);
                psID1 = tmpInfo.ServerAddID;
                psID2 = tmpInfo.ServerAddID2;
                floatScale = tmpInfo.FloatScale;
                isPercent = tmpInfo.ShowPercent;
                isFloat = tmpInfo.isFloat;
                ShowData();
            }
        }
    }
    public void ShowData()
    {
        InitComponent();
        // Rows with no primary server id keep their previous text.
        if (psID1 <= 0)
        {
            return;
        }
        float fTmp = 0.0f;
        if (psID1 > 0)
        {
            if (isFloat == 1)
            {
                fTmp = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightPropertyF(psID1);
                if (isPercent == 1)
                {
                    // Percent values are scaled first: a scale of 100 and a value of 0.0015 show
                    // as 15.0% with "P1".
                    labProInfo.text = (floatScale * fTmp).ToString("P1");
                }
                else
                {
                    labProInfo.text =fTmp.ToString("#0.0");
                }
            }
            else
            {
                labProInfo.text = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightProperty(psID1).ToString();
            }
        }
        if (psID2 > 0)
        {
            labProInfo.text += "-" ;
           if (isFloat == 1)
            {
                fTmp = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightPropertyF(psID2);
                if(isPercent==1)
               {
                    labProInfo.text += (floatScale*fTmp).ToString("P1");
               }
               else
               {
                  labProInfo.text += fTmp.ToString("#0.0");
               }
            }
           else
            {
                labProInfo.text +=  UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightProperty(psID2).ToString();
            }
        }
    }
}
