using UnityEngine;
/// <summary>
/// One row of the world boss result reward list: a ranked player's name, damage and the reward item
/// for that rank.
/// </summary>
public class Item_WorldHurtReward : MonoBehaviour
{
    private Item_Good reward;
    private UILabel labName;
    private UILabel labHurt;
    private bool bInit;
    void InitComponet()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        labHurt = transform.FindChild("Label_Hurt").GetComponent<UILabel>();
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        reward = transform.FindChild("Item_Goods").GetComponent<Item_Good>();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(worldBossResultInfo brInfo, int rewardID)
    {
        InitComponet();
        gameObject.SetActive(true);
        // A damage of zero shows a placeholder string instead of a name and clears the damage
        // label; a negative damage updates neither label, so they keep whatever the row last
        // showed.
        if (brInfo.damageoutput_value == 0)
        {
            labName.text = UnitySingleton<DataManager>.Instance.GetString(100373);
            labHurt.text = string.Empty;
        }
        else if (brInfo.damageoutput_value > 0)
        {
            labName.text = brInfo.szName;
            labHurt.text = brInfo.damageoutput_value.ToString();
        }
        // The reward is set on every call, including the zero-damage case.
        reward.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(rewardID), 0);
    }
}
