using UnityEngine;

/// <summary>
/// Preview of the next unlockable feature. A GoodIndex of 0 means there is no reward item, and the
/// feature's own icon is shown instead.
/// </summary>
public class UINewFunction : UIWindow
{
    private int rewardGoodIndex = 0;
    private int showFunctionID = 0;

    public override void Show()
    {
        NewFunction data = UnitySingleton<DataManager>.Instance.GetNewFunction(UnitySingleton<DataManager>.Instance.newFunctionID); // 当前需要预告功能数据
        if (data == null)
        {
            // Without config for newFunctionID, the window closes instead of showing stale
            // content.
            Hide();
            return;
        }
        showFunctionID = data.ID;

        transform.FindChild("Lab_Name").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(data.NameID);
        transform.FindChild("ObjNoReach/Lab_Des").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(data.DesID);
        transform.FindChild("Lab_Tip").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(data.DesID1);
        rewardGoodIndex = data.GoodIndex;
        if (data.GoodIndex == 0)
        {
            transform.FindChild("Icon").GetComponent<UISprite>().spriteName = data.Icon;
            transform.FindChild("sprQuality").GetComponent<UISprite>().enabled = false;
        }
        else
        {
            GoodsData goods = UnitySingleton<GoodsManager>.Instance.GetGoods(rewardGoodIndex);
            if (goods == null)
            {
                if (LOG.LogError)
                {
                    Debug.LogError("没有找到预告奖励物品 " + rewardGoodIndex);
                }
                Hide();
                return;
            }
            else
            {
                transform.FindChild("Icon").GetComponent<UISprite>().spriteName = goods.IconName;
                Helper.SetGoodQualityName(transform.FindChild("sprQuality").GetComponent<UISprite>(), goods.Quality);
            }
        }

        _SetBtnShow(data);

    }

    private void _SetBtnShow(NewFunction info)
    {
        // At most one of ObjNoReach, Btn_Reach and Btn_Get ends up visible. Reach is shown when
        // there is no reward and Get when there is one. Any other FinishType leaves all three in
        // their previous state.
        if (info.FinishType == 1)      // 完成条件为等级
        {
            transform.FindChild("ObjNoReach").gameObject.SetActive(UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel < info.openLvl);
            transform.FindChild("Btn_Reach").gameObject.SetActive(UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel >= info.openLvl && rewardGoodIndex == 0);
            transform.FindChild("Btn_Get").gameObject.SetActive(UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel >= info.openLvl && rewardGoodIndex > 0);
        }
        else if (info.FinishType == 2) // 完成条件为任务
        {
            int questState = (int)UnitySingleton<QuestManager>.Instance.GetQuestState(info.QuestID, info.GroupID);
            // A quest state greater than the configured QuestState counts as not reached. Equal or
            // lower counts as reached.
            transform.FindChild("ObjNoReach").gameObject.SetActive(questState > info.QuestState);
            transform.FindChild("Btn_Reach").gameObject.SetActive(questState <= info.QuestState && rewardGoodIndex == 0);
            transform.FindChild("Btn_Get").gameObject.SetActive(questState <= info.QuestState && rewardGoodIndex > 0);
        }
    }

    // 查看功能预览的奖励物品
    public void ShowGoods()
    {
        if (rewardGoodIndex > 0)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(UnitySingleton<GoodsManager>.Instance.GetGoods(rewardGoodIndex), GoodsPosType.OtherDefault, null);
        }
    }

    // 点击前往下一个功能
    public void GoNextFunction()
    {
        GetReward();
    }

    // 看功能预览的成就 
    public void GetReward()
    {

        // Reports the shown feature id to the server and closes the window, whether or not there
        // was a reward.
        MSGC2S_MISC_NEWFUNC_ACHIEVE msg = new MSGC2S_MISC_NEWFUNC_ACHIEVE();
        msg.nID = (uint)showFunctionID;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
        Hide();
    }

    public override void Hide()
    {
        base.Hide();
    }
}
