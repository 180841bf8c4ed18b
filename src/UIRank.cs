using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using System.Text;
using Client;

/// <summary>
/// Leaderboard window. Network handlers fill the static info and raise bRefresh, and FixedUpdate
/// applies them on the main thread. Seven pooled rows are recycled by the wrap content to show any
/// number of entries.
/// </summary>
public class UIRank : UIWindow
{
    bool bInit = false;

    /// <summary>
    /// Category requested when the window opens. Other code may set this before Show.
    /// </summary>
    public static ERANKLIST openType = ERANKLIST.RANK_USER_LEVEL;

    //===UI
    //Lab
    UILabel labDesc;
    UILabel labMyRank;

    //Btn
    GameObject functionBtn;

    //Panel
    UIScrollView panel;
    UIMyWrapContent uiWrap;

    Item_Rank[] itemRank = new Item_Rank[7];
    List<UserRankList> dataList = new List<UserRankList>();

    //==title
    UIRankTitle uiTitle;
    GameObject titleRedTip;
    UILabel labTitleTime;
    /// <summary>
    /// Seconds left until the daily title reset. It is counted down once per second in FixedUpdate.
    /// </summary>
    float titleTime = 0;
    float updatetime = 0;

    /// <summary>
    /// Runs once per instance, whatever the number of Show calls. Every child path must exist in
    /// the prefab or the lookup throws.
    /// </summary>
    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labDesc = transform.FindChild("Frame/Lab_Desc").GetComponent<UILabel>();
        labMyRank = transform.FindChild("Frame/Lab_MyRank").GetComponent<UILabel>();
        functionBtn = transform.FindChild("FunctionBtn").gameObject;
        titleRedTip = transform.FindChild("ObjTitle/Btn_Title/RedTip").gameObject;
        bg1 = transform.FindChild("rank_bg/bg1");
        bg2 = transform.FindChild("rank_bg/bg2");
        bg3 = transform.FindChild("rank_bg/bg3");

        labTitleTime = transform.FindChild("ObjTitle/LabTime").GetComponent<UILabel>();

        panel = transform.FindChild("Panel").GetComponent<UIScrollView>();
        uiWrap = transform.FindChild("Panel/Wrap").GetComponent<UIMyWrapContent>();

        // The row count must match the itemRank array length and the Item_Player0..6 children.
        for (int i = 0; i < 7; i++)
        {
            itemRank[i] = transform.FindChild("Panel/Wrap/Item_Player" + i).GetComponent<Item_Rank>();
        }

        uiTitle = transform.FindChild("UITitle").GetComponent<UIRankTitle>();

        uiWrap.onInitializeItem = OnInitializeItem;
    }


    /// <summary>
    /// Set from outside, possibly off the main thread, and read once per physics tick. Only the
    /// flag crosses over, and the work runs in FixedUpdate.
    /// </summary>
    public static bool bRefresh = false;
    public static bool bRefreshRedTip = false;


    public override void Show()
    {
        Init();
        titleRedTip.SetActive(UIRankTitle.RedTip);
        InitData();
        // The reply arrives later through info and bRefresh, so the rows keep their old contents
        // until then.
        SendMsg((int)openType);
        SetTitleTime();
        base.Show();
    }

    void InitData()
    {
        functionBtn.SetActive(false);
        // Clears the selection, so the function button never acts on a player from the previous
        // list.
        checkRoleID = 0;
    }

    public static uint checkRoleID = 0;
    string checkRoleName = "";

    uint level = 1;
    uint junxianid = 1;

    /// <summary>
    /// Only one row is checked at a time. Action data is stored only for other players outside the
    /// family ranking, because those are the only cases where the button appears.
    /// </summary>
    public void CheckPlayer(Item_Rank item)
    {
        for (int i = 0; i < 7; i++)
        {
            itemRank[i].Checked(false);
        }
        item.Checked(true);

        //自己不加按钮
        if (UnitySingleton<PlayerManager>.Instance.MainPlayerID == item.roleid || curType == ERANKLIST.RANK_FAMILY_POWER)
        {
            functionBtn.SetActive(false);
            return;
        }

        checkRoleID = item.roleid;
        checkRoleName = item._name;
        level = item.level;
        junxianid = item.junxianid;
        functionBtn.SetActive(true);
    }


    public static ERANKLIST curType = ERANKLIST.RANK_USER_LEVEL;
    /// <summary>
    /// Turns on the tab whose name ends in the numeric enum value, e.g. LBtn_2 for category 2.
    /// </summary>
    void CheckBtn(int type)
    {
        transform.FindChild("BtnList/LBtn_" + type).GetComponent<UIToggle>().value = true;
    }

    Transform bg1;
    Transform bg2;
    Transform bg3;

    /// <summary>
    /// Wrap callback for recycled rows. The pool index comes from the object name suffix, so
    /// Item_Player3 gives 3. realIndex counts down from 0, so its absolute value is the list
    /// position.
    /// </summary>
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (go.name.StartsWith("Item_Player"))
        {
            int index = 0;
            int.TryParse(go.name.Replace("Item_Player", string.Empty), out index);
            int _itemRealIndex = Mathf.Abs(realIndex);

            // The top-three backgrounds follow whichever row shows ranks 1 to 3. The row's
            // previous rank badge is hidden before the row is reused, so no badge stays on the
            // wrong entry.
            int rank = itemRank[index].rank;
            switch (rank)
            {
                case 1:
                    bg1.gameObject.SetActive(false);
                    break;
                case 2:
                    bg2.gameObject.SetActive(false);
                    break;
                case 3:
                    bg3.gameObject.SetActive(false);
                    break;
            }

            // Rows past the end of the data are hidden, so a list shorter than seven leaves the
            // extra rows empty.
            if (_itemRealIndex > dataList.Count - 1)
            {
                itemRank[index].Hide();
            }
            else
            {
                itemRank[index].SetData(dataList[_itemRealIndex], curType);
                rank = itemRank[index].rank;
                switch (rank)
                {
                    case 1:
                        bg1.parent = itemRank[index].transform;
                        bg1.localPosition = new Vector3(-324f, 0, 0);
                        bg1.gameObject.SetActive(true);
                        break;
                    case 2:
                        bg2.parent = itemRank[index].transform;
                        bg2.localPosition = new Vector3(-324f, 0, 0);
                        bg2.gameObject.SetActive(true);
                        break;
                    case 3:
                        bg3.parent = itemRank[index].transform;
                        bg3.localPosition = new Vector3(-324f, 0, 0);
                        bg3.gameObject.SetActive(true);
                        break;
                }
            }
        }
    }

    public static RelationUserListCmd info = null;

    /// <summary>
    /// Rebuilds the list from the latest server reply. curType follows the reply, not the tab that
    /// was clicked.
    /// </summary>
    void UpdateData()
    {
        if (info == null)
        {
            return;
        }

        dataList.Clear();
        curType = (ERANKLIST)info.nType;
        CheckBtn((int)curType);

        if (info.data != null)
        {
            for (int i = 0; i < info.data.Length; i++)
            {
                dataList.Add(info.data[i]);
            }
        }

        labMyRank.text = UnitySingleton<DataManager>.Instance.GetString(150433);
        // A rank of 0 means the player is unranked, so fallback text is shown instead of a number.
        labMyRank.text += (info.rank != 0 ? info.rank.ToString() : UnitySingleton<DataManager>.Instance.GetString(150424));

        SetLabel();

        // Rows are reset to a 93.6 spacing before the wrap runs, so earlier scrolling offsets do
        // not carry over.
        for (int i = 0; i < 7; i++)
        {
            itemRank[i].transform.localPosition = new Vector3(0, (-1) * 93.6f * i, 0);
        }
        panel.ResetPosition();
        // minIndex is negative because realIndex counts downward. For 20 entries, minIndex is -19,
        // which allows indices 0 to -19.
        uiWrap.minIndex = 1 - info.num;
        uiWrap.WrapContentForce();
    }

    /// <summary>
    /// Categories without a case keep id 0 for the description lookup.
    /// </summary>
    void SetLabel()
    {
        int id = 0;
        switch (curType)
        {
            case ERANKLIST.RANK_ERROR:
                break;
            case ERANKLIST.RANK_USER_LEVEL:
                id = 510612;
                break;
            case ERANKLIST.RANK_USER_FIGHTPOWER:
                id = 510611;
                break;
            case ERANKLIST.RANK_USER_THOUSANDTOWER:
                id = 510615;
                break;
            case ERANKLIST.RANK_USER_ACHIEVEMENT:
                id = 510616;
                break;
            case ERANKLIST.RANK_USER_PET:
                id = 510614;
                break;
            case ERANKLIST.RANK_USER_RIDE:
                id = 510613;
                break;
            case ERANKLIST.RANK_USER_ARENA:
                break;
            case ERANKLIST.RANK_FAMILY_POWER:
                break;
            case ERANKLIST.RANK_USER_3V3:
                break;
            default:
                break;
        }
        labDesc.text = UnitySingleton<DataManager>.Instance.GetString(id);
    }

    void SendMsg(int type)
    {
        RelationUserListCmd info = new RelationUserListCmd();
        info.nType = type;
        info.szName = UnitySingleton<TradeManager>.Instance.GetTradeNameByPlayerID(UnitySingleton<PlayerManager>.Instance.MainPlayerID);
        UnitySingleton<NetManager>.Instance.GetGameNet().SendNoCRC(MySerializer.Serialize(info));
    }

    static Dictionary<string, int> lo;
    /// <summary>
    /// Category tabs share one handler. The name suffix gives the category, and a request is sent
    /// only when the category changes.
    /// </summary>
    public void _OnClick(string name)
    {
        if (name.StartsWith("LBtn_"))
        {
            int _type = int.Parse(name.Replace("LBtn_", string.Empty));
            if (_type != (int)curType)
            {
                InitData();
                SendMsg(_type);
            }
            return;
        }


        // The button-name map is built lazily and shared by all instances.
        if (lo == null) lo = new Dictionary<string, int>(6)
        {
            {"Btn_Team", 0},
            {"Btn_Chat", 1},
            {"Btn_See", 2},
            {"Btn_Friend", 3},
            {"Btn_Title", 4},
            {"Btn_Close", 5},
        };
        int case_id = -1;
        if (!lo.TryGetValue(name, out case_id))
        {
            return;
        }

        switch (case_id)
        {
            case 0:
                UISocialMail.InviteTeam(checkRoleName);
                break;
            case 1:
                UISocialMail.Open(0, 0, new UIChatRoleInfo(checkRoleName, checkRoleID, level, junxianid));
                break;
            case 2:
                UIOtherInfo.CheckInfo(checkRoleID);
                break;
            case 3:
                UISocialMail.SendChangeSocial(E_NRELATION_TYPE.NRELATION_FRIEND, checkRoleName);
                break;
            case 4:
                // Opens the title panel only when title data exists. Otherwise a message is shown.
                if (UnitySingleton<DataManager>.Instance.rankTitleList.Count == 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 150825, MessageDisposType.NULL);
                    return;
                }
                uiTitle.Show();
                break;
            case 5:
                Hide();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Seconds until the next reset at the configured hour. At or after that hour it targets the
    /// next day. Example: reset hour 5 and server time 06:30 give 22.5 hours.
    /// </summary>
    void SetTitleTime()
    {
        DateTime _serverTime = Helper.GetServerUTCTime();
        DateTime _resetUtcTime = _serverTime;
        if (_serverTime.Hour >= UnitySingleton<DataManager>.Instance.miscConfig.rankInfo.Hour)
        {
            _resetUtcTime = _serverTime.AddDays(1);
        }

        DateTime resetTime = new DateTime(_resetUtcTime.Year, _resetUtcTime.Month, _resetUtcTime.Day, UnitySingleton<DataManager>.Instance.miscConfig.rankInfo.Hour, 0, 0);
        titleTime = (float)((resetTime.Ticks - _serverTime.Ticks) / 1e7f);
    }

    void FixedUpdate()
    {
        if (titleTime > 0)
        {
            updatetime -= Time.deltaTime;
            // The label updates at most once per second. The 0.02 threshold triggers just before a
            // full second has passed, and the timer is then reset to 1.
            if (updatetime < 0.02f)
            {
                updatetime = 1;
                titleTime--;
                labTitleTime.text =  MySingleton<Helper>.Instance.SetLastTimeShow((int)titleTime);
            }
        }

        if (bRefresh)
        {
            bRefresh = false;
            UpdateData();
        }

        if (bRefreshRedTip)
        {
            bRefreshRedTip = false;
            titleRedTip.SetActive(UIRankTitle.RedTip);
        }
    }

}


/// <summary>
/// Panel listing the daily rank titles. The title data comes from config. RedTip means a reward can
/// be claimed, and RewardTip means it has already been taken.
/// </summary>
public class UIRankTitle : MonoBehaviour
{
    bool bInit = false;
    GameObject sprGet;
    GameObject btnGet;

    Item_RankTitle[] itemTitle = new Item_RankTitle[5];
    UIScrollView panel;
    UIMyWrapContent uiWrap;

    List<RankTitleInfo> dataList = new List<RankTitleInfo>();

    bool waitShow = false;

    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        sprGet = transform.FindChild("sprGet").gameObject;
        btnGet = transform.FindChild("Btn_Get").gameObject;

        panel = transform.FindChild("Panel").GetComponent<UIScrollView>();
        uiWrap = transform.FindChild("Panel/Wrap").GetComponent<UIMyWrapContent>();

        for (int i = 0; i < 5; i++)
        {
            itemTitle[i] = transform.FindChild("Panel/Wrap/Item_Title" + i).GetComponent<Item_RankTitle>();
        }

        uiWrap.onInitializeItem = OnInitializeItem;
    }


    public static bool bRefresh = false; 
    public static bool RedTip = false;
    public static bool RewardTip = false;

    /// <summary>
    /// The list is filled on the next FixedUpdate, after the object is active, so the wrap can lay
    /// out its rows.
    /// </summary>
    public void Show()
    {
        Init();
        gameObject.SetActive(true);
        // The claimed mark shows only when nothing is claimable and a reward was taken.
        sprGet.SetActive(!RedTip && RewardTip);
        btnGet.SetActive(RedTip);
        waitShow = true;
    }

    void UpdateData()
    {
        dataList = UnitySingleton<DataManager>.Instance.miscConfig.rankInfo.rankInfo;
        for (int i = 0; i < 5; i++)
        {
            itemTitle[i].transform.localPosition = new Vector3(0, -72 * i, 0);
        }
        panel.ResetPosition();
        // Like the rank list, for 8 titles this gives a minIndex of -7.
        uiWrap.minIndex = 1 - dataList.Count;
        uiWrap.WrapContentForce();
        uiWrap.onInitializeItem = OnInitializeItem;
    }

    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (go.name.StartsWith("Item_Title"))
        {
            int index = 0;
            int.TryParse(go.name.Replace("Item_Title", string.Empty), out index);
            int _itemRealIndex = Mathf.Abs(realIndex);

            if (_itemRealIndex > dataList.Count - 1)
            {
                itemTitle[index].gameObject.SetActive(false);
            }
            else
            {
                itemTitle[index].SetData(dataList[_itemRealIndex]);
            }
        }
    }

    /// <summary>
    /// The request is sent only while a reward is claimable. The server reply updates the flags.
    /// </summary>
    public void GetReward()
    {
        if (RedTip)
        {
            UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_MISC_GETRANKTITLE>();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (waitShow)
        {
            waitShow = false;
            UpdateData();
        }

        if (bRefresh)
        {
            bRefresh = false;
            sprGet.SetActive(!RedTip && RewardTip);
            btnGet.SetActive(RedTip);
        }

    }

    /// <summary>
    /// Clears both flags and always returns false.
    /// </summary>
    public static bool CheckRedTip()
    {
        RewardTip = false;
        return RedTip = false;
    }
}
