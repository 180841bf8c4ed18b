using UnityEngine;

/// <summary>
/// Full-screen fade panel; its "bg" sprite holds the alpha and its own BoxCollider can block clicks
/// while the fade runs.
/// </summary>
public class UIBlackScreen : UIWindow
{
    bool bInit = false;
    TweenAlpha tweenA;
    BoxCollider Collider;
    UISprite sp;
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        Transform n = this.transform.FindChild("bg");

        tweenA = n.GetComponent<TweenAlpha>();
        this.tweenA.enabled = false;

        this.Collider = this.transform.GetComponent<BoxCollider>();

        this.sp = this.transform.FindChild("bg").GetComponent<UISprite>();
    }

    public void ShowEnd()
    {
        this.Hide();
    }

    /// <summary>
    /// type 1 fades in from clear to black, type 2 fades out from black to clear, any other value
    /// holds at solid black for nTime; a non-zero deep renders at queue 3050 instead of 3300.
    /// </summary>
    public void ShowBlack(int type, float nTime,bool bCanClick, int deep = 0)
    {
        InitCompent();
        Show();
#pragma warning disable 618
        // Rewinds the tween so a fade can restart from its own from value while one is still
        // running.
        this.tweenA.ResetToBeginning();
#pragma warning restore 618

        tweenA.duration = nTime;

        float f;

        if (type == 1)
        {
            f = 0f;
            this.sp.alpha = f;
            this.tweenA.from = f;
            this.tweenA.to = 1f;
        }
        else if (type == 2)
        {

            f = 1f;
            this.sp.alpha = f;
            this.tweenA.from = f;
            this.tweenA.to = 0f;
        }
        else
        {
            f = 1f;
            this.sp.alpha = f;
            this.tweenA.from = f;
            this.tweenA.to = 1f;
        }
        this.tweenA.enabled = true;
        this.transform.GetComponent<UIPanel>().startingRenderQueue = deep != 0 ? 3050 : 3300;
        this.Collider.enabled = bCanClick;
    }

    /// <summary>
    /// Shows solid black at once with the tween switched off, so nothing changes alpha afterwards.
    /// </summary>
    public void ShowBlack()
    {
        InitCompent();
        this.tweenA.enabled = false;
        this.sp.alpha = 1f;
        Show();
    }
}
