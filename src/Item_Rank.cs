using UnityEngine;

/// <summary>
/// One row of the rank list (UIRank): the place, name, level and the value ranked by. A tap on
/// the row checks it (UIRank.CheckPlayer).
/// </summary>
public class Item_Rank : MonoBehaviour
{
    bool bInit = false;
    UILabel labRank;
    UILabel labName;
    UILabel labLevel;
    UILabel labValue;
    GameObject objChecked;

    /// <summary>
    /// The shown row's place (0 when the row shows nothing), role id, name, level and military
    /// rank id.
    /// </summary>
    public int rank;
    public uint roleid;
    public string _name = string.Empty;
    public uint level;
    public uint junxianid;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labRank = transform.FindChild("Lab_Rank").GetComponent<UILabel>();
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labLevel = transform.FindChild("Lab_Level").GetComponent<UILabel>();
        labValue = transform.FindChild("Lab_Value").GetComponent<UILabel>();
        objChecked = transform.FindChild("Checked").gameObject;
    }

    /// <summary>
    /// Shows that entry of a ranking of that kind.
    /// </summary>
    public void SetData(UserRankList data, ERANKLIST type)
    {
        Init();
        rank = data.rank;
        roleid = data.roleid;
        _name = data.szName;
        level = data.level;
        junxianid = data.junxianid;
        labRank.text = rank.ToString();
        labName.text = _name;
        labLevel.text = level.ToString();
        // The level ranking ranks by the level itself.
        labValue.text = type == ERANKLIST.RANK_USER_LEVEL ? level.ToString() : data.value.ToString();
        objChecked.SetActive(UIRank.checkRoleID != 0 && UIRank.checkRoleID == roleid);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Marks the row checked or not.
    /// </summary>
    public void Checked(bool bCheck)
    {
        Init();
        objChecked.SetActive(bCheck);
    }

    /// <summary>
    /// Hides the row, which then shows no entry.
    /// </summary>
    public void Hide()
    {
        rank = 0;
        roleid = 0;
        _name = string.Empty;
        gameObject.SetActive(false);
    }

    void OnClick()
    {
        UIRank uiRank = GetComponentInParent<UIRank>();
        if (uiRank != null)
            uiRank.CheckPlayer(this);
    }
}

namespace Client { }
