using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 称号系统界面
/// </summary>
public class UITitleSystem : UIWindow {
    //	game object
    private GameObject UITitleList;
    private GameObject UITitleDetails;
    /// <summary>
    /// Row items are pooled and reused across refreshes. Rows are only added and never removed, so
    /// extra rows left over from a longer list stay visible.
    /// </summary>
    private readonly List<Item_RoleTitle> itemList = new List<Item_RoleTitle>();

    private Item_RoleTitle item;
    private UIGrid grid;
    private GameObject check;
    private UILabel lab_HaveNum;
    private GameObject obj_gou;
    private UIPanel TitListPanel;
    private UIGrid uiGrid;

    private GameObject UITitleAll;
    private UISprite thisTitle;
    private UILabel thisTitleDes;
    private UILabel lTitleName;
    private UILabel lTitleFrom;
    private UILabel lTitleTimeLimit;
    private GameObject btn_UseTitle;
    private GameObject btn_UnloadTitle;
    private UILabel LabAllDes;
    private readonly List<RoleTitleInfo> haveTitle = new List<RoleTitleInfo>();
    /// <summary>
    /// This maps a property type to the summed bonus value across all owned, unexpired titles.
    /// </summary>
    private readonly Dictionary<int, int> haveInfo = new Dictionary<int, int>();

    private readonly GameObject[] propListLeft = new GameObject[3];
    private readonly GameObject[] propListRight = new GameObject[3];
    private readonly GameObject[] propertyList = new GameObject[8];

    private bool bInit;
    private int curSelectTitleID;
    private bool bOther;
    public static bool bRefresh = false;

    public static bool bNewTitle = false;
    public static int newTitleID = 0;
    public static List<int> NewTitleList = new List<int>();

    public static void ClearData() {
        bRefresh = false;
        bNewTitle = false;
        newTitleID = 0;
        NewTitleList.Clear();
    }

    #region 常规的显示和隐藏

    /// <summary>
    /// 第一次初始化
    /// </summary>
    void Init() {
        // Component lookups run only once per window instance.
        if (bInit) return;
        bInit = true;
        UITitleList = transform.FindChild("UITitleList").gameObject;
        UITitleDetails = transform.FindChild("UITitleDetails").gameObject;
        UITitleAll = UITitleDetails.transform.FindChild("UITitleAll").gameObject;

        item = UITitleList.transform.FindChild("Item_RoleTitle").GetComponent<Item_RoleTitle>();
        grid = UITitleList.transform.FindChild("TitleList/Grid").GetComponent<UIGrid>();
        check = UITitleList.transform.FindChild("TitleList/Check").gameObject;
        lab_HaveNum = UITitleList.transform.FindChild("Lab_HaveNum").GetComponent<UILabel>();
        obj_gou = UITitleList.transform.FindChild("objGou").gameObject;
        TitListPanel = UITitleList.transform.FindChild("TitleList").GetComponent<UIPanel>();
        uiGrid = UITitleList.transform.FindChild("TitleList/Grid").GetComponent<UIGrid>();

        thisTitle = UITitleDetails.transform.FindChild("ThisTitle").GetComponent<UISprite>();
        thisTitleDes = UITitleDetails.transform.FindChild("ThisTitleDes").GetComponent<UILabel>();
        lTitleName = UITitleDetails.transform.FindChild("LTitleName").GetComponent<UILabel>();
        lTitleFrom = UITitleDetails.transform.FindChild("LTitleFrom").GetComponent<UILabel>();
        lTitleTimeLimit = UITitleDetails.transform.FindChild("LTitleTimeLimit").GetComponent<UILabel>();
        btn_UseTitle = UITitleDetails.transform.FindChild("Btn_UseTitle").gameObject;
        btn_UnloadTitle = UITitleDetails.transform.FindChild("Btn_UnloadTitle").gameObject;
        LabAllDes = UITitleAll.transform.FindChild("LabAllDes").GetComponent<UILabel>();

        for (int i = 0; i < 3; i++) {
            propListLeft[i] = UITitleDetails.transform.FindChild("UITitleNature/PropertyList/InfoLeft" + (i + 1)).gameObject;
            propListRight[i] = UITitleDetails.transform.FindChild("UITitleNature/PropertyList/InfoRight" + (i + 1)).gameObject;
        }

        for (int i = 0; i < 8; i++) {
            propertyList[i] = UITitleAll.transform.FindChild("PropertyList/Info" + (i + 1).ToString()).gameObject;
        }
    }

    /// <summary>
    /// 显示时刷新
    /// </summary>
    public override void Show() {
        // Resetting to 0 makes ShowAllTitle select the first title in the sorted list.
        curSelectTitleID = 0;
        ShowAllTitle();
    }

    #endregion

    /// <summary>
    /// 显示所有称号
    /// </summary>
    private void ShowAllTitle() {
        Init();

        //	更新称号
        UnitySingleton<DataManager>.Instance.UpdateTitleInfo();
        List<RoleTitleInfo> titleList = UnitySingleton<DataManager>.Instance.roleTitleIndex;
        //	先显示拥有的称号
        if (titleList != null) {
            haveTitle.Clear();
            for (int i = 0; i < titleList.Count; i++) {
                var title = UnitySingleton<DataManager>.Instance.GetRoleTitleByID(titleList[i].TitleID);
                // haveTitle keeps only activated titles. It feeds the owned count and the combined
                // stat totals.
                if (title.IsActivation == 1) {
                    haveTitle.Add(titleList[i]);
                }
            }
        }

        //	排序
        titleList.Sort(Compare);

        //	显示拥有称号数量
        lab_HaveNum.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(190964),
                                         UnitySingleton<PlayerManager>.Instance.MainPlayer.activationTitleList.Count + " / " +
                                         titleList.Count);
        //	显示称号条目
        for (int i = 0; i < titleList.Count; i++) {
            if (i >= itemList.Count) {
                Item_RoleTitle temp = Instantiate(item).GetComponent<Item_RoleTitle>();
                temp.gameObject.SetActive(true);
                temp.transform.parent = grid.transform;
                temp.transform.localScale = Vector3.one;
                temp.transform.localPosition = Vector3.zero;

                itemList.Add(temp);
            }
            itemList[i].SetData(titleList[i]);
        }

        grid.Reposition();

        if (titleList.Count > 0) {
            if (curSelectTitleID != 0) {
                SelectTitle(curSelectTitleID);
            } else {
                SelectTitle(titleList[0].TitleID);
            }
        }

        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.TitleID == 0) {
            obj_gou.SetActive(false);
        } else if (itemList.Count > 0) {
            // Once sorted, the equipped title (IsCheck) comes first, so the tick mark goes on row
            // 0.
            obj_gou.transform.parent = itemList[0].transform;
            obj_gou.transform.localPosition = new Vector3(-95.7f, 0, 0);
            obj_gou.SetActive(true);
        }

        ShowHaveTitleInfo();
        ShowUITitleAll();
    }

    /// <summary>
    /// 排序方式
    /// </summary>
    int Compare(RoleTitleInfo a, RoleTitleInfo b) {
        if (a.IsCheck > b.IsCheck) {
            return -1;
        }
        if (a.IsCheck == b.IsCheck) {
            if (a.IsActivation > b.IsActivation) {
                return -1;
            }
            if (a.IsActivation == b.IsActivation) {
                if (a.UseTime < b.UseTime) {
                    return -1;
                }
                if (a.UseTime == b.UseTime) {
                    if (a.TitleID < b.TitleID) {
                        return -1;
                    }
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// 选择称号
    /// </summary>
    /// <param name="tID">称号ID</param>
    public void SelectTitle(int tID) {
        var curTitle = UnitySingleton<DataManager>.Instance.GetRoleTitleByID(tID);
        if (curTitle == null) {
            if (LOG.LogError) UnityEngine.Debug.LogError("Not Find This Title ID : " + tID);
            return;
        }
        curSelectTitleID = tID;

        //  选中称号显示
        thisTitle.enabled = curTitle.SpiritName != string.Empty;
        // A title with a sprite shows the image. Otherwise the description label shows the
        // coloured name text.
        thisTitleDes.gameObject.SetActive(curTitle.SpiritName == string.Empty);
        if (curTitle.SpiritName != string.Empty) {
            thisTitle.spriteName = curTitle.SpiritName;
        } else {
            thisTitleDes.text = MyColor.GetColor(curTitle.NameIndex, (EMyColor)curTitle.Quality);
        }
        lTitleName.text = MyColor.GetColor(curTitle.NameIndex, (EMyColor)curTitle.Quality);

        // An activated title with UseTime 0 is permanent. Otherwise UseTime is read as a UTC
        // expiry timestamp in seconds.
        if (curTitle.IsActivation == 1) {
            if (curTitle.UseTime == 0) {
                //  永久
                lTitleTimeLimit.text = UnitySingleton<DataManager>.Instance.GetString(150210);
            } else {
                System.DateTime endTime = Helper.GetUTCTime((uint)curTitle.UseTime);
                lTitleTimeLimit.text = endTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        } else {
            if (curTitle.UseTime == 0) {
                lTitleTimeLimit.text = UnitySingleton<DataManager>.Instance.GetString(150212);
            } else {
                // For a title not yet obtained, UseTime is a duration in seconds shown as hours,
                // for example 7200 shows as 2.
                lTitleTimeLimit.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(190968), curTitle.UseTime / 3600);
            }
        }
        // The use button appears only for a title that is unequipped, activated and not expired.
        // An expired one also replaces the time label.
        if (curTitle.IsCheck != 1) {
            if (curTitle.IsActivation == 1) {
                if (curTitle.UseTime != 0) {
                    // ServerTime is in milliseconds, so dividing by 1000 compares it against
                    // UseTime in seconds.
                    if (curTitle.UseTime <= (int)(Global.ServerTime / 1000)) {
                        lTitleTimeLimit.text = UnitySingleton<DataManager>.Instance.GetString(100388);
                        btn_UseTitle.SetActive(false);
                    } else {
                        btn_UseTitle.SetActive(true);
                    }
                } else {
                    btn_UseTitle.SetActive(true);
                }
            } else {
                btn_UseTitle.SetActive(false);
            }
        } else {
            btn_UseTitle.SetActive(false);
        }
        btn_UnloadTitle.SetActive(curTitle.IsCheck == 1);
        lTitleFrom.text = UnitySingleton<DataManager>.Instance.GetString(curTitle.GainIndex);

        //  显示属性
        for (int i = 0; i < 3; i++) {
            propListLeft[i].SetActive(false);
            propListRight[i].SetActive(false);
        }
        List<TitleProp> tp = new List<TitleProp>();

        // Group 0 fills the right column and group 1 fills the left. Each column has only 3 slots.
        tp = curTitle.GetTitlePro(0);
        for (int i = 0; i < tp.Count; i++) {
            propListRight[i].transform.FindChild("Lab_Des").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetAddtionProName(tp[i].type);
            // Property types 155 to 158 are shown as percentages.
            propListRight[i].transform.FindChild("Lab_Value").GetComponent<UILabel>().text = (tp[i].type >= 155 && tp[i].type <= 158) ? tp[i].Value.ToString() + "%" : tp[i].Value.ToString();
            propListRight[i].SetActive(true);
        }
        tp.Clear();

        tp = curTitle.GetTitlePro(1);
        for (int i = 0; i < tp.Count; i++) {
            propListLeft[i].transform.FindChild("Lab_Des").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetAddtionProName(tp[i].type);
            propListLeft[i].transform.FindChild("Lab_Value").GetComponent<UILabel>().text = (tp[i].type >= 155 && tp[i].type <= 158) ? tp[i].Value.ToString() + "%" : tp[i].Value.ToString();
            propListLeft[i].SetActive(true);
        }
        tp.Clear();
        //	移动选择框
        check.transform.SetParent(UITitleList.transform.FindChild("TitleList/Grid/Item_RTitle_" + tID));
        check.transform.localPosition = Vector3.zero;
        check.transform.localScale = Vector3.one;
    }

    private int ShowNumByID(int tID) {
        // This is the row index to scroll to for a new title. It is capped at total minus 6 so the
        // list does not scroll past its end.
        if (haveTitle.Count < UnitySingleton<DataManager>.Instance.roleTitleIndex.Count - 6) {
            int pos = 0;
            if ((int)UnitySingleton<PlayerManager>.Instance.MainPlayer.TitleID > tID) {
                ++pos;
            }
            for (int i = 0; i < haveTitle.Count; i++) {
                if (haveTitle[i].TitleID < tID) {
                    ++pos;
                }
            }
            return pos;
        }
        return UnitySingleton<DataManager>.Instance.roleTitleIndex.Count - 6;
    }

    private void ShowHaveTitleInfo() {
        haveInfo.Clear();
        for (int i = 0; i < haveTitle.Count; i++) {
            for (int j = 0; j < haveTitle[i].titlePro.Count; j++) {
                // Expired timed titles add nothing to the totals. Only ClassType 0 properties are
                // summed.
                if (haveTitle[i].UseTime != 0 && haveTitle[i].UseTime <= (int)(Global.ServerTime / 1000)) continue;
                if (haveTitle[i].titlePro[j].ClassType != 0) continue;
                if (haveInfo.ContainsKey(haveTitle[i].titlePro[j].type)) {
                    haveInfo[haveTitle[i].titlePro[j].type] += haveTitle[i].titlePro[j].Value;
                } else {
                    haveInfo.Add(haveTitle[i].titlePro[j].type, haveTitle[i].titlePro[j].Value);
                }
            }
        }
    }

    private void ShowUITitleAll() {
        LabAllDes.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(530908), haveTitle.Count);
        // The property types are copied out in dictionary order, and at most 8 of them are shown.
        int[] proInfo = new int[haveInfo.Count];
        haveInfo.Keys.CopyTo(proInfo, 0);
        for (int i = 0; i < 8; i++) {
            if (i < haveInfo.Count) {
                propertyList[i].SetActive(true);
                propertyList[i].transform.FindChild("Lab_Des").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetAddtionProName(proInfo[i]);
                propertyList[i].transform.FindChild("Lab_Value").GetComponent<UILabel>().text = (proInfo[i] >= 155 && proInfo[i] <= 158) ? haveInfo[proInfo[i]] + "%" : haveInfo[proInfo[i]].ToString();
            } else {
                propertyList[i].SetActive(false);
            }
        }
    }

    #region 刷新

    /// <summary>
    /// 刷新
    /// </summary>
    void FixedUpdate() {
        // Static flags let other code request a refresh, which runs on the next FixedUpdate of
        // this window.
        if (bRefresh) {
            bRefresh = false;
            ShowAllTitle();

            TitListPanel.transform.localPosition = new Vector3(-326.67f, 0, 0);
            TitListPanel.clipOffset = Vector2.zero;
            uiGrid.Reposition();
            NGUITools.UpdateWidgetCollider(uiGrid.gameObject);
        }
        if (bNewTitle) {
            bNewTitle = false;

            SelectTitle(newTitleID);
            int chair = ShowNumByID(newTitleID);
            // The panel is offset by row index times cell height, and the clip offset moves the
            // opposite way to keep the clipped area in step.
            TitListPanel.transform.localPosition = new Vector3(-327, chair * uiGrid.cellHeight, 0);
            TitListPanel.clipOffset = new Vector2(0, -chair * uiGrid.cellHeight);
            uiGrid.Reposition();
            NGUITools.UpdateWidgetCollider(uiGrid.gameObject);
        }
        if (bOther) {
            bOther = false;
            UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
        }
    }

    #endregion

    #region NGUI回调函数

    /// <summary>
    /// 使用称号
    /// </summary>
    void SendUseTitle() {
        RoleTitleInfo curTitle = UnitySingleton<DataManager>.Instance.GetRoleTitleByID(curSelectTitleID);

        if (curTitle.IsActivation == 1) {
            MSGC2S_TITLE_SETDEFAULT sf = new MSGC2S_TITLE_SETDEFAULT();
            // 称号ID
            sf.nTitleID = curSelectTitleID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(sf));
        } else {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(190965));
        }
    }

    /// <summary>
    /// 卸载称号
    /// </summary>
    void sendUnloadTitle() {
        RoleTitleInfo curTitle = UnitySingleton<DataManager>.Instance.GetRoleTitleByID(curSelectTitleID);

        MSGC2S_TITLE_SETDEFAULT sf = new MSGC2S_TITLE_SETDEFAULT();
        // Title ID 0 means no title is equipped, which matches the MainPlayer.TitleID == 0 check.
        sf.nTitleID = 0;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(sf));
    }

    /// <summary>
    /// NGUI回调函数
    /// </summary>
    public void _OnClick(string name) {
        if (name.IndexOf("Item_RTitle_") != -1) {
            // The title ID is parsed from the clicked row name. This requires the suffix to be
            // numeric.
            int tID = int.Parse(name.Replace("Item_RTitle_", string.Empty));
            SelectTitle(tID);
            // Viewing a new title clears its red dot. bOther defers the global red-tip refresh to
            // FixedUpdate.
            if (NewTitleList.Count != 0) {
                for (int i = 0; i < NewTitleList.Count; i++) {
                    if (NewTitleList[i] == tID) {
                        NewTitleList.RemoveAt(i);
                        bOther = true;
                        break;
                    }
                }
            }
            UITitleList.transform.FindChild("TitleList/Grid/Item_RTitle_" + tID + "/Red_Tip").gameObject.SetActive(false);
            return;
        }
        switch (name) {
            case "Btn_CloseUI":
                Hide();
                break;
            case "Btn_UseTitle":
                SendUseTitle();
                break;
            case "Btn_UnloadTitle":
                sendUnloadTitle();
                break;
        }
    }
    #endregion
}
