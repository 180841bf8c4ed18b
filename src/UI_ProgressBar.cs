using UnityEngine;

/// <summary>
/// Timed bar that fills over showtime seconds, repeats for the given number of rounds, then hides
/// itself.
/// </summary>
public class UI_ProgressBar : UIWindow
{
    private bool bInit = false;
    private UILabel showlabel;
    private UISlider progressbar;
    public bool IsShow = false;
    
    private bool bShowArms = false;

    private float maxtime = 0f;
    private float mintime = 0f;
    private bool isbegin = false;
    /// <summary>
    /// 多次
    /// </summary>
    private int loop = 0;

    void Init()
    {
        if (bInit)
        {
            return;
        }

        bInit = true;

        showlabel = gameObject.transform.FindChild("Lab_Tip").GetComponent<UILabel>();
        progressbar = gameObject.transform.FindChild("Slider").GetComponent<UISlider>();
    }

    /// <summary>
    /// 显示该界面
    /// </summary>
    public void Show(float showtime, int strid,int times, bool bshowarms)
    {
        // Expects InitUI to have run first, since the label and slider are looked up there.
        loop = times;
        IsShow = true;
        isbegin = true;
        mintime = 0;
        maxtime = showtime;
        showlabel.text = UnitySingleton<DataManager>.Instance.GetString(strid);
        progressbar.value = 0;
        bShowArms = bshowarms;
        Show();
    }

   


    public override void InitUI()
    {
        Init();

        base.InitUI();
    }

    void FixedUpdate()
    {
        if (isbegin)
        {
            // Fixed time step, so the fill follows game time and pauses with timeScale 0.
            mintime += Time.fixedDeltaTime;            
            
            if (mintime < maxtime)
            {
                progressbar.value = mintime / maxtime;
            }
            else
            {                
                if (loop > 1)
                {
                    loop--;
                    // Restarting at zero gives each round the full duration; the slider is not
                    // reset until the next tick.
                    mintime = 0;
                }
                else
                {                    
                    isbegin = false;
                    Hide();
                }
            }
        }
    }

    public override void Show()
    {
        IsShow = true;

        base.Show();
    }

    public override void Hide()
    {
        IsShow = false;

        base.Hide();
    }
}
