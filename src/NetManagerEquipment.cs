using Google.ProtocolBuffers;
using UnityEngine;

/// <summary>
/// The handlers of the main player's equipment messages: equipment put on and taken off, the
/// equipment window's upgrade goods, enchant and suit recast answers.
/// </summary>
public partial class NetManager
{
    /// <summary>
    /// Equipment put on from the bag (Player.ChangeEquipment); the HUD shows the new fight power.
    /// </summary>
    private void OnEquip(CmdInfo cmd)
    {
        MSGS2C_EQUIP msg = MySerializer.Deserialize<MSGS2C_EQUIP>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return;
        player.ChangeEquipment(msg);
        SetFightPower(player, msg.nFightPower);
    }

    static void SetFightPower(Player player, int power)
    {
        player.PowerValue = power;
        GameObject top = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UITopLeft);
        if (top != null)
            top.GetComponent<UITopLeft_New>().UpdatePower();
    }

    /// <summary>
    /// Equipment taken off: it leaves its slot and goes to the bag slot named; the HUD shows the
    /// new fight power.
    /// </summary>
    private void OnUnEquip(CmdInfo cmd)
    {
        MSGS2C_UNEQUIP msg = MySerializer.Deserialize<MSGS2C_UNEQUIP>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return;
        Goods goods = player.GetEquipment((EQUIP_POS)msg.nPos);
        if (goods == null || goods.ID != msg.nGoodID)
            return;
        player.DeleteEquip((EQUIP_POS)msg.nPos);
        goods.PackegPos = msg.nBackPackPosIndex;
        player.AddPackegGoods(goods, PackageTYPE.P_Normal);
        SetFightPower(player, msg.nFightPower);
    }

    /// <summary>
    /// The equipment window, when it is open.
    /// </summary>
    static UIEquipment OpenEquipment()
    {
        GameObject obj = UnitySingleton<UIManager>.Instance.GetUIByID(UI_ID_NAME.UIEquipment);
        return obj == null ? null : obj.GetComponent<UIEquipment>();
    }

    private void OnUpgradeInfo(CmdInfo cmd)
    {
        MSGS2C_UPGRADEINFO msg = MySerializer.Deserialize<MSGS2C_UPGRADEINFO>(cmd.body);
        UIEquipment equipment = OpenEquipment();
        if (equipment != null)
            equipment.ShowUpgradeGoods(msg);
    }

    /// <summary>
    /// The enchant's result, to the enchant tab while it shows.
    /// </summary>
    private void OnEnchant(CmdInfo cmd)
    {
        MSGS2C_ENCHANT_OPT msg = MySerializer.Deserialize<MSGS2C_ENCHANT_OPT>(cmd.body);
        UIEquipment equipment = OpenEquipment();
        if (equipment == null)
            return;
        UIEnchant enchant = equipment.transform.FindChild("UIEnchant").GetComponent<UIEnchant>();
        if (enchant.gameObject.activeInHierarchy)
            enchant.EnchantResult(msg.nResult);
    }

    /// <summary>
    /// A suit recast: the worn equipment takes its new suit, and the suit tab and its row in the
    /// equipment list show it again.
    /// </summary>
    private void OnSuitRecast(CmdInfo cmd)
    {
        MSGS2C_SUIT_RECAST msg = MySerializer.Deserialize<MSGS2C_SUIT_RECAST>(cmd.body);
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        Goods goods = player == null ? null : player.GetEquipmentByID(msg.nGoodID);
        if (goods == null)
            return;
        goods.Addons[EGOODS_ADDON_PRO.EGAP_SUITID] = new PropertyBase((int)EGOODS_ADDON_PRO.EGAP_SUITID, msg.nSuitID);
        UIEquipSuit.ShowMakeEnd = msg.nGoodID;
        UIEquipment equipment = OpenEquipment();
        if (equipment != null)
            equipment.transform.FindChild("UIEquipList").GetComponent<UIEquipmentList>().RefreshCurGood();
    }
}
