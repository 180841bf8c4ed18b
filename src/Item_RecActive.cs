using UnityEngine;

/// <summary>
/// One tier of a cumulative recharge or spending event (UIRecActives): the amount it needs, how
/// far the player is, and whether its reward can be taken or is taken.
/// </summary>
public class Item_RecActive : MonoBehaviour
{
    bool bInit = false;
    UILabel labNeed;
    UILabel labProgress;
    GameObject btnGet;
    GameObject sprGet;

    AccumulateInfo info;
    uint curNum;

    /// <summary>
    /// The event's UIRecAcitve_Type.
    /// </summary>
    public int activeType;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labNeed = transform.FindChild("Lab_Need").GetComponent<UILabel>();
        labProgress = transform.FindChild("Lab_Progress").GetComponent<UILabel>();
        btnGet = transform.FindChild("Btn_Get").gameObject;
        sprGet = transform.FindChild("sprGet").gameObject;
    }

    /// <summary>
    /// Shows that tier, with the amount recharged or spent so far (num) of that event type.
    /// </summary>
    public void SetData(AccumulateInfo info, uint num, int type)
    {
        Init();
        this.info = info;
        activeType = type;
        labNeed.text = info.nNeedRecharge.ToString();
        gameObject.SetActive(true);
        SetNewRecharNum(num);
    }

    /// <summary>
    /// The amount so far changed: the progress and the take button follow it.
    /// </summary>
    public void SetNewRecharNum(uint num)
    {
        Init();
        curNum = num;
        if (info == null)
            return;
        labProgress.text = (num < info.nNeedRecharge ? num : info.nNeedRecharge) + "/" + info.nNeedRecharge;
        // flag 1: the reward is taken.
        sprGet.SetActive(info.flag == 1);
        btnGet.SetActive(info.flag == 0 && num >= info.nNeedRecharge);
    }

    /// <summary>
    /// The reward of tier id was taken: this row shows it taken when it is that tier.
    /// </summary>
    public void MakeGet(int id)
    {
        if (info == null || info.nID != id)
            return;
        info.flag = 1;
        SetNewRecharNum(curNum);
    }

    /// <summary>
    /// Btn_Get: asks for this tier's reward; the answer marks it taken (UIRecActives.SetRewardIsGet).
    /// </summary>
    public void GetReward()
    {
        MSGC2S_PRE_GETCUMUREWARD msg = new MSGC2S_PRE_GETCUMUREWARD();
        msg.nType = activeType;
        msg.nID = info.nID;
        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_PRE_GETCUMUREWARD>(msg);
    }

    public void Hide()
    {
        info = null;
        gameObject.SetActive(false);
    }
}
