using UnityEngine;

/// <summary>
/// Short bottom tip; guide records whether the tip on screen came from guidance. A tip goes
/// away after ShowTime seconds; a guidance tip stays until HideTip closes it.
/// </summary>
public class UIBottomTip : UIWindow
{
    const float ShowTime = 3f;

    private bool guide;
    public override void Show()
    {
        base.Show();
        CancelInvoke("TimeUp");
        if (!guide)
            Invoke("TimeUp", ShowTime);
    }

    void TimeUp()
    {
        HideTip();
    }

    /// <summary>
    /// A zero stringid hides the tip rather than showing empty text.
    /// </summary>
    public void ShowTip(int stringid, bool bGuide = true)
    {
        guide = bGuide;
        if (stringid != 0)
        {
            transform.FindChild("Label").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(stringid);
            this.Show();
        } 

        else
        {
            this.Hide();
        }
    }

    /// <summary>
    /// With hideguide set, only a guidance tip is closed, so other tips stay up.
    /// </summary>
    public void HideTip(bool hideguide = false)
    {
        if (hideguide)
        {
            if (guide)
            {
                this.Hide();
            }
        }

        else
        {
            this.Hide();
        }
    }

    /// <summary>
    /// Unlike the ID overload, bGuide defaults to false; null or empty text hides the tip.
    /// </summary>
    public void ShowTip(string str, bool bGuide = false)
    {
        guide = bGuide;
        if (!string.IsNullOrEmpty(str))
        {
            transform.FindChild("Label").GetComponent<UILabel>().text = str;
            this.Show();
        }

        else
        {
            this.Hide();
        }
    }
}
