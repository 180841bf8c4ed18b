using UnityEngine;

/// <summary>
/// Top guild window: it shows the guild list when the player has no guild, and the player's own
/// guild otherwise.
/// </summary>
public class UITrade : UIWindow
{
    private UITradeList uiTradeList;
    private UIMyTrade uiMyTrade;
    private bool bInit;
    public static int disType;

    /// <summary>
    /// Refuses to open inside the cross-server battlefield, showing a tip there.
    /// </summary>
    public static bool TryOpen()
    {
        if (SceneManager.NowInCrossBattlefield)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(170039));
        }
        return !SceneManager.NowInCrossBattlefield;
    }

    private void InitComponent()
    {
        if (!this.bInit)
        {
            this.bInit = true;
            this.uiTradeList = base.transform.FindChild("UITradeList").GetComponent<UITradeList>();
            this.uiMyTrade = base.transform.FindChild("UITradeManage").GetComponent<UIMyTrade>();
        }
    }

    public override void Show()
    {
        base.Show();
        this.InitComponent();
        this.ReDoUI();
    }

    private void ReDoUI()
    {
        // A main guild ID of 0 means the player is in no guild.
        if (UnitySingleton<TradeManager>.Instance.GetMainTradeID() == 0)
        {
            this.uiTradeList.ShowThis();
            this.uiMyTrade.Hide();
        }
        else
        {
            this.uiMyTrade.Show();
            this.uiTradeList.Hide();
        }
    }

    private void FixedUpdate()
    {
        // Set from elsewhere and handled in the next FixedUpdate. Value 1 rebuilds the view, for
        // example after joining or leaving a guild; other positive values are only cleared.
        if (disType > 0)
        {
            this._Dispose();
            disType = 0;
        }
    }

    private void _Dispose()
    {
        if (disType == 1)
        {
            this.ReDoUI();
        }
    }

    public override void Hide()
    {
        // InitComponent runs first because Hide may be called before Show has ever set up the
        // child references.
        this.InitComponent();
        this.uiMyTrade.Hide();
        this.uiTradeList.Hide();
        base.Hide();
    }
}
