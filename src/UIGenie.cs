/// <summary>
/// The genie (pet) window: its pages are the pets (UIPet), the genie's level (UIGenieUp) and its
/// evolution forms (UIGenieEvolution), picked by the tabs Tab_Pet, Tab_GenieUp and Tab_GenieEvo.
/// </summary>
public class UIGenie : UIWindow
{
    /// <summary>
    /// Set while the genie has something for the player to do.
    /// </summary>
    public static bool HaveRedTip = false;

    /// <summary>
    /// The view the genie's level page (UIGenieUp) opens on next: 1 its soul list; 0 for its
    /// own. The page clears it when it opens; while it is set the window opens on that page.
    /// </summary>
    public static int SpecialID2;

    UIPet uiPet;
    UIGenieUp uiGenieUp;
    UIGenieEvolution uiGenieEvolution;

    /// <summary>
    /// The page shown: 1 the pets, 2 the genie's level, 3 its evolution.
    /// </summary>
    int curPage = 1;

    public override void InitUI()
    {
        uiPet = transform.FindChild("UIPet").GetComponent<UIPet>();
        uiGenieUp = transform.FindChild("UIGenieUp").GetComponent<UIGenieUp>();
        uiGenieEvolution = transform.FindChild("UIGenieEvolution").GetComponent<UIGenieEvolution>();
    }

    public override void Show()
    {
        base.Show();
        if (SpecialID2 > 0)
            curPage = 2;
        ShowPage(curPage);
    }

    public override void Hide()
    {
        ShowPage(0);
        base.Hide();
    }

    /// <summary>
    /// Shows that page and hides the others (0: hides them all).
    /// </summary>
    void ShowPage(int page)
    {
        if (page != 1)
            uiPet.Hide();
        if (page != 2)
            uiGenieUp.Hide();
        if (page != 3)
            uiGenieEvolution.Hide();
        if (page == 1)
            uiPet.Show();
        else if (page == 2)
            uiGenieUp.Show();
        else if (page == 3)
            uiGenieEvolution.Show();
    }

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Btn_Close":
                Hide();
                break;
            case "Tab_Pet":
                curPage = 1;
                ShowPage(curPage);
                break;
            case "Tab_GenieUp":
                curPage = 2;
                ShowPage(curPage);
                break;
            case "Tab_GenieEvo":
                curPage = 3;
                ShowPage(curPage);
                break;
        }
    }
}
