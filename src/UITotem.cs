using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Totem window host: switches between the equip, breakdown and exchange panels and shows one red
/// dot combining the empty-slot and affordable-upgrade alerts.
/// </summary>
public class UITotem : UIWindow
{
    bool bInit;

    public static bool bRefreshDecomposeList = false;
    /// <summary>
    /// Set by the static checks, which may run while no window exists; FixedUpdate applies it to
    /// the icon on the next tick.
    /// </summary>
    static bool refreshRed;

    public static int ShowTotemEQListType = 0;
    /// <summary>
    /// Nonzero opens that panel on the next Show, then resets to 0; the value is cast straight to
    /// TotemUIType.
    /// </summary>
    public static int specialType = 0;//外部指定打开页码

    UIMyTotem myTotem;
    UITotemDecompose totemDecompose;
    UITotemList totemList;
    UITotemExchange UIToEx;
    UITotemInfo totemInfo;

    Transform tranCheck;
    TotemUIType CurShowUIType = TotemUIType.ERROR;
    GameObject objRed;


    public static bool TotemRed
    {
        get
        {
            return TotemEmptyRed || TotemUpRed;
        }
    }

    public static bool TotemEmptyRed = false; //符文
    public static bool TotemUpRed = false;  //符文

    /// <summary>
    /// Recomputes both alert flags; each check resets its own flag first, so a check that returns
    /// early leaves it false.
    /// </summary>
    public static void CheckAllRedTip()
    {
        CheckTotemRed();
        CheckTotemCanUp();

        refreshRed = true;
    }

    public static void CheckTotemRed()
    {
        TotemEmptyRed = false;
        refreshRed = true;

        //符文系统
        if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(EFuncOpenLv.ETOTEM))
        {
            return;
        }

        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
            return;
        Player mainPlayer = UnitySingleton<PlayerManager>.Instance.MainPlayer;

        bool bEmpty = false;
        List<int> equipType = new List<int>();

        Dictionary<int, int> dicRunePos = mainPlayer.GetMyTotemPosInfo();

        // Slots are numbered 1 through 8 here.
        for (int i = 1; i <= 8; i++)
        {
            if (dicRunePos.ContainsKey(i) && dicRunePos[i] != 0)
            {
                MyTotemRuneInfo rune = mainPlayer.GetRuneByID(dicRunePos[i]);
                if (rune != null)
                {
                    int tRuneType = UnitySingleton<DataManager>.Instance.GetRuneTypeByIndex(rune.TotemRuneIndex);
                    if (tRuneType != 0)
                    {
                        equipType.Add(tRuneType);
                    }
                }
            }
            else//不存在数据，则为未装备状态
            {
                if (UnitySingleton<DataManager>.Instance.GetRunePosLevelLimit(i) <= mainPlayer.m_ThousandOverLayer)
                {
                    bEmpty = true;
                }
            }
        }

        // An open empty slot alone does not raise the alert; some owned rune must have a type not
        // already equipped.
        if (bEmpty)
        {
            List<MyTotemRuneInfo> mList = mainPlayer.GetPlayerRuneList(0);
            for (int i = 0; i < mList.Count; i++)
            {
                int type = UnitySingleton<DataManager>.Instance.GetRuneTypeByIndex(mList[i].TotemRuneIndex);
                if (type != 0)
                {
                    if (!equipType.Contains(type))
                    {
                        TotemEmptyRed = true;
                        return;
                    }
                }
            }
        }
    }

    public static void CheckTotemCanUp()
    {
        TotemUpRed = false;
        refreshRed = true;

        //符文系统
        if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(EFuncOpenLv.ETOTEM))
        {
            return;
        }

        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
            return;
        Player mainPlayer = UnitySingleton<PlayerManager>.Instance.MainPlayer;

        uint haveExp = GameCurrency.GetCurrency(EMoneyList.EML_RUNESS);
        // Alerts on the first equipped rune whose next level costs no more than the current
        // currency; nextExp of 0 marks max level and is skipped.
        for (int i = 1; i <= 8; i++)
        {
            int runeID = mainPlayer.GetEquipRuneByPos(i);
            if (runeID <= 0)
            {
                continue;
            }

            MyTotemRuneInfo myTR = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetRuneByID(runeID);
            if (myTR == null)
            {
                continue;
            }

            TotemRuneInfo tR = UnitySingleton<DataManager>.Instance.GetTotemRuneByIndex(myTR.TotemRuneIndex);
            if (tR == null)
            {
                continue;
            }

            RuneLevelInfo rlI = tR.GetRuneLevelInfo(myTR.TotemRuneLevel);
            if (rlI == null)
            {
                continue;
            }

            if (rlI.nextExp > 0 && haveExp >= rlI.nextExp)
            {
                TotemUpRed = true;
                return;
            }
        }
    }

    /// <summary>
    /// Looks up child objects once; the transform paths must match the prefab.
    /// </summary>
    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;

        myTotem = transform.FindChild("UIMyTotemInfo").GetComponent<UIMyTotem>();
        tranCheck = transform.FindChild("TogglesTotem/check");
        totemList = transform.FindChild("TotemList").GetComponent<UITotemList>();
        totemDecompose = transform.FindChild("UIDecomposeTotem").GetComponent<UITotemDecompose>();
        UIToEx = transform.FindChild("UITotemEX").GetComponent<UITotemExchange>();
        totemInfo = transform.FindChild("UITotemInfo").GetComponent<UITotemInfo>();
        objRed = transform.FindChild("TogglesTotem/Btn_TotemEQ/Icon_red").gameObject;
    }

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Btn_TotemEQ":
                ShowRightByType(TotemUIType.TotemEQ);
                break;
            case "Btn_TotemFJ":
                ShowRightByType(TotemUIType.TotemFJ);
                break;
            case "Btn_TotemGet":
                ShowRightByType(TotemUIType.TotenDH);
                break;
            default:
                // A rune of the list (Item_Totem1..) shows its info.
                if (btnName.StartsWith("Item_Totem"))
                    totemInfo.SetData(totemList.GetRuneID(int.Parse(btnName.Replace("Item_Totem", string.Empty)) - 1));
                break;
        }

    }


    public void ShowRightByType(TotemUIType rTYpe)
    {
        // Choosing the panel already shown does nothing, so panels are not hidden and reshown.
        if (rTYpe == CurShowUIType)
            return;
        CurShowUIType = rTYpe;

        // Moves the tab highlight 90 units down per tab, with enum value 1 at y = 0 and value 3 at
        // y = -180.
        tranCheck.transform.localPosition = new Vector3(0, (-90 * ((int)rTYpe - 1)), 0);

        // The rune list closes on every tab change, whichever panel is opened.
        totemList.Hide();

        switch (CurShowUIType)
        {
            case TotemUIType.TotemEQ:
                totemDecompose.Hide();
                UIToEx.Hide();
                myTotem.Show();
                break;
            case TotemUIType.TotemFJ:
                myTotem.Hide();
                UIToEx.Hide();
                totemDecompose.Show();
                break;
            case TotemUIType.TotenDH:

                UIToEx.Show();
                myTotem.Hide();
                totemDecompose.Hide();
                break;
        }
    }

    /// <summary>
    /// Static flags set from other places are read here, so the change shows up on the next fixed
    /// tick.
    /// </summary>
    void FixedUpdate()
    {
        if (bRefreshDecomposeList)
        {
            bRefreshDecomposeList = false;
        }

        if (refreshRed)
        {
            refreshRed = false;
            SetRed();
        }
        // 1 opens the rune list of type 1, 2 closes it; either way the request is cleared so it
        // runs once.
        if (ShowTotemEQListType > 0)
        {
            if (ShowTotemEQListType == 1)
            {
                totemList.ShowRuneList(1, true);
            }
            else if (ShowTotemEQListType == 2)
            {
                totemList.Hide();
            }
            ShowTotemEQListType = 0;
        }
    }

    //当卸载符文的时候
    public void BackTotemInfo()
    {
        totemList.Hide();
        // Tells UIMyTotem to refresh its selected slot after a rune is taken off.
        UIMyTotem.RefreshSelectPos = true;
    }

    public override void Hide()
    {
        base.Hide();
    }

    void SetRed()
    {
        objRed.SetActive(TotemRed);
    }

    public override void Show()
    {
        base.Show();

        InitComponent();
        // Alerts are recomputed each time the window opens, before the red dot is drawn.
        CheckAllRedTip();

        myTotem.Show();
        SetRed();

        // Opening from another screen picks the tab; otherwise it defaults to the equip tab. The
        // tab is laid out anew, as the equip panel was just shown whichever tab was left open.
        CurShowUIType = TotemUIType.ERROR;
        if (specialType > 0)//跳转过来的
        {
            ShowRightByType((TotemUIType)(specialType));
            specialType = 0;
        }
        else
            ShowRightByType(TotemUIType.TotemEQ);
    }

    internal static void SetGoWayInfo(GoWayInfo gwInfo)
    {
        specialType = gwInfo.SpecialType;
    }
}
