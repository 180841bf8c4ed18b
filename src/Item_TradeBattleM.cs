using UnityEngine;
/// <summary>
/// 战贴战斗统计人信息
/// </summary>
public class Item_TradeBattleM : MonoBehaviour {
    #region components

    private UILabel labRank;

    private UILabel labName;

    private UILabel labKill;

    private UILabel labDeath;

    private UILabel labZG;

    #endregion

    private bool bInit;

    private void InitComponent() {
        if (bInit) {
            return;
        }
        bInit = true;
        labRank = transform.FindChild("Lab_Rank").GetComponent<UILabel>();
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labKill = transform.FindChild("Lab_Kill").GetComponent<UILabel>();
        labDeath = transform.FindChild("Lab_Dead").GetComponent<UILabel>();
        labZG = transform.FindChild("Lab_Assist").GetComponent<UILabel>();
    }

    public void SetData(TradeBattleMInfo tbm) {
        InitComponent();
        labRank.text = tbm.rank.ToString();
        // The name is decorated according to the knight value.
        labName.text = UnitySingleton<DataManager>.Instance.GetPlayerNameWithKnigt(tbm.szName,(int)tbm.knight);
        labKill.text = tbm.kills.ToString();
        labDeath.text = tbm.dies.ToString();
        labZG.text = tbm.assists.ToString();
        // The row is activated last, after all of its labels are filled.
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
