using Google.ProtocolBuffers;
using UnityEngine;

/// <summary>
/// NetManager's handlers of the main player's changes during play: goods in the bags and the
/// storage, money, level and experience. Each sets the state and the refresh flags or events of
/// the windows that show it.
/// </summary>
public partial class NetManager
{
    /// <summary>
    /// Goods added, removed or recounted (the replies to compose, use, split, sell, depot in and
    /// out): into the main player's bags (Player) or the storage (DataManager); the bag, the
    /// compose window and the open windows that show goods counts (medal stones, wing feathers,
    /// fashion fragments, elder goods) show the new counts.
    /// </summary>
    private void OnGoodsChange(CmdInfo cmd)
    {
        MSGS2C_GOODS_CHANGE msg = MySerializer.Deserialize<MSGS2C_GOODS_CHANGE>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null || msg.data == null)
            return;
        DataManager data = UnitySingleton<DataManager>.Instance;
        foreach (stGoodsChange change in msg.data)
        {
            Goods goods = new Goods();
            goods.ID = change.id;
            goods.OrgName = change.name;
            goods.Amount = change.num;
            goods.PackegPos = change.pos;
            goods.m_CreateID = change.createid;
            goods.ExpireTime = change.expiretime;
            if (change.type == PackageTYPE.P_Depot)
            {
                if (change.num <= 0)
                    data.DeleteStorageGoods(change.id);
                else if (data.GetSGoods(change.id) != null)
                    data.ChangeSGoodsNum(change.id, change.num);
                else
                    data.AddStorageGoods(goods);
                data.SortStorage();
                UI_Package.bRefreshCurShow = true;
            }
            else if (change.num <= 0)
            {
                player.DeletePackegGoods(change.id, change.type);
            }
            else
            {
                // A goods the bag holds only takes the new count.
                player.AddPackegGoods(goods, change.type);
                if (change.type == PackageTYPE.P_Normal || change.type == PackageTYPE.P_Equip)
                    player.SortPackage((PLAYER_EXTEND_ID)change.type);
            }
        }
        UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateOneGoods);
        UIMedal.bRefreshUI = true;
        UIWingRefine.wingRefineResult = 1;
        UIRoleFashion.RefreshUI = true;
        UIElderSkillUP.upSkillResult = 1;
    }

    /// <summary>
    /// The new amount of one currency (GameCurrency); the compose window, the guild skill's
    /// contribution, the rune essence, the elder's experience and the bounty window's gems show it
    /// again.
    /// </summary>
    private void OnMoneyChange(CmdInfo cmd)
    {
        MSGS2C_MONEY_CHANGE msg = MySerializer.Deserialize<MSGS2C_MONEY_CHANGE>(cmd.body);
        GameCurrency.SetMoney(msg.type, msg.value);
        UIEvent.UpdateEvent(UI_ID_NAME.UIHeCheng, MyUIEvent.HC_UpdateOneGoods);
        GameObject trade = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UITrade);
        UITradeSkill skill = trade == null ? null : trade.GetComponentInChildren<UITradeSkill>();
        if (skill != null)
            UITradeSkill.refreshID = skill.CurShowSkillID;
        UITotemInfo.bRefreshRune = true;
        UIElderSkillUP.upSkillResult = 1;
        UIXuanShang.SetUpdateCurrency();
    }

    /// <summary>
    /// The main player's level and experience: the HUD's level (UITopLeft_New.UpdateLv) and the
    /// experience bar (UIBottom_new.UpdateExp, with its effect when the experience grew).
    /// </summary>
    private void OnExpChange(CmdInfo cmd)
    {
        MSGS2C_EXP_CHANGE msg = MySerializer.Deserialize<MSGS2C_EXP_CHANGE>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return;
        bool more = msg.level > player.byLevel || (msg.level == player.byLevel && msg.exp > player.Exp);
        player.byLevel = msg.level;
        player.Exp = msg.exp;
        UIManager ui = UnitySingleton<UIManager>.Instance;
        GameObject top = ui.GetUIByID(UI_ID_NAME.UITopLeft);
        if (top != null)
            top.GetComponent<UITopLeft_New>().UpdateLv(msg.level);
        GameObject bottom = ui.GetUIByID(UI_ID_NAME.UIBottom);
        if (bottom != null)
        {
            bottom.GetComponent<UIBottom_new>().UpdateExp();
            if (more)
                bottom.GetComponent<UIBottom_new>().UpdateExpEffect();
        }
    }
}
