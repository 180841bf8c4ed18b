using UnityEngine;

public class Item_BossHurt : MonoBehaviour
{
    bool bInit = false;

    UILabel labName;
    UISprite sprValue;
    UILabel labHurt;
    UILabel objRank;

    void InitComponent()
    {
        if (bInit) return;
        bInit = true;
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        labHurt = transform.FindChild("Label_Hurt").GetComponent<UILabel>();
        sprValue = transform.FindChild("SprHurt").GetComponent<UISprite>();
        objRank = transform.FindChild("Label").GetComponent<UILabel>();
    }

    public void ShowEmpty()
    {
        InitComponent();
        labName.text = string.Empty;
        labHurt.text = string.Empty;
        sprValue.fillAmount = 0;
        objRank.gameObject.SetActive(false);
    }

    public void SetData(MyTradeBossInfo tbInfo, int maxScore)
    {
        InitComponent();
        // A zero score is logged and left blank; this also keeps the bar fill from taking a zero
        // score.
        if (tbInfo.rolescore == 0)
        {
            if (LOG.LogError) Debug.LogError(tbInfo.rolename + " score 0");
            ShowEmpty();
            return;
        }
        labName.text = tbInfo.rolename;
        labHurt.text = tbInfo.rolescore.ToString();
        labName.color = tbInfo.roleID != UnitySingleton<PlayerManager>.Instance.MainPlayerID ? Color.white : Color.yellow;
        objRank.color = labName.color;
        // The bar is filled relative to the top score. For example 500 against 2000 gives 0.25.
        sprValue.fillAmount = 1f * tbInfo.rolescore / (float)maxScore;
        objRank.gameObject.SetActive(true);
    }

    /// <summary>
    /// The fill fraction is passed in already worked out; the name comes from the world boss data.
    /// </summary>
    public void SetData(uint pID, int hurt,float sliValue)
    {
        InitComponent();
        labName.text = UnitySingleton<DataManager>.Instance.GetPlayerNameInWorldBoss(pID);
        labHurt.text = hurt.ToString();
        labName.color = pID != UnitySingleton<PlayerManager>.Instance.MainPlayerID ? Color.white : Color.yellow;
        objRank.color = labName.color;
        sprValue.fillAmount = sliValue;
        objRank.gameObject.SetActive(true);
    }

}
