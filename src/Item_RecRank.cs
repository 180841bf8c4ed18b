using UnityEngine;

/// <summary>
/// One row of the recharge or spending ranking (UIRecARank): the place, the name and the amount,
/// marked when it is the player's own place, with whether the player's reward is taken.
/// </summary>
public class Item_RecRank : MonoBehaviour
{
    bool bInit = false;
    UILabel labRank;
    UILabel labName;
    UILabel labValue;
    GameObject objMine;
    GameObject sprGet;

    MyRecRankActiveInfo info;

    /// <summary>
    /// 0: the recharge ranking, 1: the spending ranking.
    /// </summary>
    public int rankType;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labRank = transform.FindChild("Lab_Rank").GetComponent<UILabel>();
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labValue = transform.FindChild("Lab_Value").GetComponent<UILabel>();
        objMine = transform.FindChild("Mine").gameObject;
        sprGet = transform.FindChild("sprGet").gameObject;
    }

    /// <summary>
    /// Shows that entry; myRank and myState are the player's own place and reward state (-1 when
    /// not known).
    /// </summary>
    public void SetData(MyRecRankActiveInfo info, int type, int myRank, int myState)
    {
        Init();
        this.info = info;
        rankType = type;
        labRank.text = info.rank.ToString();
        labName.text = info.szName;
        labValue.text = info.value.ToString();
        gameObject.SetActive(true);
        RefreshMyReward(myRank, myState);
    }

    /// <summary>
    /// Marks the row when it is the player's place (rank), and shows the reward taken when state
    /// is 1.
    /// </summary>
    public void RefreshMyReward(int rank, int state)
    {
        Init();
        bool mine = info != null && rank > 0 && info.rank == rank;
        objMine.SetActive(mine);
        sprGet.SetActive(mine && state == 1);
    }

    public void Hide()
    {
        info = null;
        gameObject.SetActive(false);
    }
}
