using UnityEngine;

/// <summary>
/// Shows one owned rune's name, current effect, next-level effect and upgrade cost, and sends the
/// upgrade request.
/// </summary>
public class UITotemInfo : MonoBehaviour {

    UISprite sprRune;

    UILabel labRuneName, labCurAffect, labCurAffect2, labNextAffect, labUpCost;

    int myRuneID = 0;
    /// <summary>
    /// 0 can upgrade, 1 lacks currency, 2 is at max level, -1 no rune or level row to upgrade;
    /// TryUpRune acts on it.
    /// </summary>
    int ErrorType = 0;

    /// <summary>
    /// Set when the shown rune changed (its upgrade's reply): the panel shows it again.
    /// </summary>
    public static bool bRefreshRune = false;

    bool bInit = false;
   

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;

        sprRune = transform.FindChild("SprIcon").GetComponent<UISprite>();

        labUpCost = transform.FindChild("LabExp").GetComponent<UILabel>();
        labCurAffect = transform.FindChild("LabCurAffect").GetComponent<UILabel>();
        labCurAffect2 = transform.FindChild("LabCurAffect2").GetComponent<UILabel>();
        labNextAffect = transform.FindChild("LabNextAffect").GetComponent<UILabel>();
        labRuneName = transform.FindChild("LabInfo").GetComponent<UILabel>();
    }

    public void SetData(int RuneID)
    {
        InitComponent();
        ErrorType = -1;
        gameObject.SetActive(true);

        MyTotemRuneInfo myRune = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetRuneByID(RuneID);
        // If the rune id is unknown, the panel stays visible with its earlier contents and
        // nothing can be upgraded.
        if (myRune == null)
            return;
        myRuneID = RuneID;
        
        TotemRuneInfo rune = UnitySingleton<DataManager>.Instance.GetTotemRuneByIndex(myRune.TotemRuneIndex);

        labNextAffect.gameObject.SetActive(false);
        labRuneName.text = rune.GetName() + "LV." + myRune.TotemRuneLevel;
        sprRune.spriteName = rune.iconName;
        RuneLevelInfo rI = rune.GetRuneLevelInfo(myRune.TotemRuneLevel);
        if (rI == null)
            return;

        labCurAffect.text = UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(rune.ProIndex, rI.addvalue);

        labCurAffect2.text = labCurAffect.text;

        uint haveExp = GameCurrency.GetCurrency(EMoneyList.EML_RUNESS);

        // nextExp of 0 marks max level: the cost shows as "have/0" and upgrades are refused.
        if (rI.nextExp == 0)
        {
            labNextAffect.gameObject.SetActive(false);
            labUpCost.text = haveExp + "/0";
            ErrorType = 2;
        }
        else
        {
            RuneLevelInfo rI2 = rune.GetRuneLevelInfo(myRune.TotemRuneLevel + 1);
            if (rI2 != null)
            {
                labNextAffect.gameObject.SetActive(true);
                labNextAffect.text = UnitySingleton<DataManager>.Instance.GetAddtionProValue(rune.ProIndex, rI2.addvalue, 1);
            }

            // Red cost when currency is short, green otherwise; for example 80/120 shows red.
            ErrorType = haveExp < rI.nextExp ? 1 : 0;

            if (ErrorType == 1)
            {
                labUpCost.text = "[ff0000]" + haveExp + "[-]/" + rI.nextExp;
            }
            else
            {
                labUpCost.text = "[00ff00]" + haveExp + "[-]/" + rI.nextExp;
            }
        }
    }

    /// <summary>
    /// Only case 0 sends a request; the others only show a tip.
    /// </summary>
    public void TryUpRune()
    {
        switch (ErrorType)
        {
            case 0:
                MSGC2S_RUNE_UPGRADE msg = new MSGC2S_RUNE_UPGRADE();
                msg.nID = myRuneID;
                UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
                break;
            case 1://异能经验不足
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501565));
                break;
            case 2://满级符文
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501564));
                break;
        }
    }

    public void Hide()
    {
        ErrorType = 0;
        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (bRefreshRune)
        {
            bRefreshRune = false;
            SetData(myRuneID);
        }
    }
}
