using UnityEngine;

/// <summary>
/// Forging window; only opens and closes with a one-time init guard.
/// </summary>
public class UIEquFoundry : UIWindow
{
    bool bInit = false;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
    }

    public override void Show()
    {
        Init();
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
}
