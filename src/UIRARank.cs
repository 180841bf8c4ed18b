using UnityEngine;

/// <summary>
/// The recharge or spending ranking's "my rank" panel (UIRecARank.ShowMyRank): the player's own
/// place in the ranking the server last sent.
/// </summary>
public class UIRARank : MonoBehaviour
{
    bool bInit = false;
    UILabel labMyRank;

    /// <summary>
    /// 1: the recharge ranking, 2: the spending ranking.
    /// </summary>
    public int showType;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labMyRank = transform.FindChild("Lab_MyRank").GetComponent<UILabel>();
    }

    /// <summary>
    /// Shows the player's place in the ranking of that type (1 recharge, 2 spending); unranked
    /// when the server sent none or 0.
    /// </summary>
    public void Show(int type)
    {
        Init();
        showType = type;
        int rank = 0;
        if (type == 1 && UIRecARank.myRechareRankR != null)
            rank = UIRecARank.myRechareRankR.rank;
        else if (type == 2 && UIRecARank.myCostRankRewardM != null)
            rank = UIRecARank.myCostRankRewardM.rank;
        labMyRank.text = UnitySingleton<DataManager>.Instance.GetString(150433) + (rank > 0 ? rank.ToString() : UnitySingleton<DataManager>.Instance.GetString(150424));
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
