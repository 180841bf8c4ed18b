using UnityEngine;

/// <summary>
/// The members tab of the own-guild screen (UIMyTrade): a row per member the trade holds
/// (Members/Item_TradeMember and its clones: name, level, VIP level and last week's contribution),
/// and the guild's own info: the player's job in it.
/// </summary>
public class UITradeMembers : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
        RefreshDataShow();
        SetNotice();
        showMyTradeInfo();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the member list again.
    /// </summary>
    public void RefreshDataShow()
    {
        System.Collections.Generic.List<TradeMemberInfo> members = UnitySingleton<TradeManager>.Instance.members;
        Transform first = transform.FindChild("Members/Item_TradeMember");
        for (int i = 0; i < members.Count; i++)
        {
            Transform row = UIManager.ListRow(first, i);
            row.gameObject.SetActive(true);
            row.FindChild("LabName").GetComponent<UILabel>().text = members[i].szRoleName;
            row.FindChild("LabLv").GetComponent<UILabel>().text = members[i].level.ToString();
            row.FindChild("SprVip").GetComponent<UISprite>().spriteName = "V" + Helper.IntToString(members[i].vipLevel, 2);
            row.FindChild("LabGX").GetComponent<UILabel>().text = members[i].laskWeekContribute.ToString();
        }
    }

    /// <summary>
    /// Shows the guild notice again. The trade holds no notice (TradeManager), so there is nothing
    /// to show.
    /// </summary>
    public void SetNotice()
    {
    }

    /// <summary>
    /// Shows the guild's own info again: the player's job in it.
    /// </summary>
    public void showMyTradeInfo()
    {
        TradeManager trade = UnitySingleton<TradeManager>.Instance;
        transform.FindChild("LabJob").GetComponent<UILabel>().text = trade.GetTradeJobName(trade.GetMianTradeJob());
    }
}
