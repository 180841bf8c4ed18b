using UnityEngine;

/// <summary>
/// Bottom-left overlay: joystick direction feedback on two touch sprites and the role button with
/// its alert dot.
/// </summary>
public class UIBottomLeft : UIWindow
{
    #region Data

    bool bInit = false;

    GameObject BtnRole;
    GameObject RedTip;
    TweenRotation trB;

    UISprite bg1;
    UISprite bg2;

    TweenAlpha ta1;
    TweenAlpha ta2;

    bool bShow = false;
    /// <summary>
    /// Knob offset radius in panel units; SetDir always puts the knob this far from centre.
    /// </summary>
    float r = 50f;
    float showTime = 1.0f;

    #endregion Data

    private void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        BtnRole = this.transform.FindChild("RoleBtn").gameObject;
        RedTip = this.transform.FindChild("RoleBtn/Icon_red").gameObject;
        bg1 = this.transform.FindChild("Touch/bg").GetComponent<UISprite>();
        bg2 = this.transform.FindChild("Touch/bg1").GetComponent<UISprite>();
        ta1 = this.transform.FindChild("Touch/bg").GetComponent<TweenAlpha>();
        ta2 = this.transform.FindChild("Touch/bg1").GetComponent<TweenAlpha>();
        trB = this.transform.FindChild("RoleBtn/bg1").GetComponent<TweenRotation>();
        UIEventListener.Get(this.transform.FindChild("Touch").gameObject).onDrag = OnTouchDrag;
    }

    /// <summary>
    /// A drag on the touch area is the joystick: its screen x and y are the ground's x and z.
    /// </summary>
    void OnTouchDrag(GameObject go, Vector2 delta)
    {
        SetDir(new Vector3(delta.x, 0f, delta.y));
    }

    #region show-hide

    /// <summary>
    /// Resets the touch sprites to their idle alphas (bg 0, bg1 0.3) and stops the fade countdown.
    /// </summary>
    public override void Show()
    {
        bg2.alpha = 0.3f;
        bg1.alpha = 0f;
        bShow = false;
        showTime = 0f;
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void ShowServerTypeUI()
    {
        if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NEWARENA)
        {
            BtnRole.SetActive(false);
        }
        else
        {
            this.trB.transform.localRotation = Quaternion.Euler(0, 0, -90);
            BtnRole.SetActive(true);
        }

    }

    /// <summary>
    /// Only the horizontal x and z of v3 count; the knob is placed on the circle of radius r in
    /// that direction. Example: v3 = (3, 0, 4) gives t = 5, scale 10, knob at (30, 40). A
    /// zero-length v3 leaves the knob centred.
    /// </summary>
    public void SetDir(Vector3 v3)
    {
        bg2.transform.localPosition = Vector3.zero;

        bg2.alpha = 1f;
        bg1.alpha = 0.5f;
        bShow = true;
        showTime = 1.0f;
        float t = Mathf.Sqrt(v3.x * v3.x + v3.z * v3.z);

        if (t != 0)
        {
            float index = r/t;
            bg2.transform.localPosition = new Vector3(v3.x * index, v3.z * index, 0f);
        }

        base.Show();
    }

    /// <summary>
    /// Fades the touch sprites back over one second to the same idle alphas Show sets.
    /// </summary>
    void DoHide()
    {
        ta1.from = 0.5f;
        ta1.to = 0f;
        ta1.style = UITweener.Style.Once;
        ta1.duration = 1f;
        ta1.ResetToBeginning();
        ta1.enabled = true;

        ta2.from = 1f;
        ta2.to = 0.3f;
        ta2.style = UITweener.Style.Once;
        ta2.duration = 1f;
        ta2.ResetToBeginning();
        ta2.enabled = true;
    }

    /// <summary>
    /// Rotates the role button arrow between 0 and -90 degrees, the direction chosen by the shared
    /// list flag.
    /// </summary>
    public void ShowRoleBtn()
    {
        this.trB.enabled = false;

        if (UIBottom_new.bShowRBtnlist)
        {
            this.trB.to = new Vector3(0, 0, -90);
            this.trB.from = new Vector3(0,0,0);
        }
        else
        {
            this.trB.to = new Vector3(0, 0, 0);
            this.trB.from = new Vector3(0, 0, -90);
        }

        this.trB.ResetToBeginning();
        this.trB.enabled = true;
        this.trB.PlayForward();

        UIBottom_new.bRefreshRoleBtn = true;
    }

    /// <summary>
    /// Always turns the arrow from 0 to -90 whatever the list flag says.
    /// </summary>
    public void HideRoleBtn()
    {
        this.trB.enabled = false;
        this.trB.to = new Vector3(0, 0, -90);
        this.trB.from = new Vector3(0, 0, 0);

        this.trB.ResetToBeginning();
        this.trB.enabled = true;
        this.trB.PlayForward();
    }

    /// <summary>
    /// The dot shows when any one of these screens reports a pending alert.
    /// </summary>
    public void UpdateRedTip()
    {
        this.RedTip.SetActive(UIAchievement.RetTip || UIManager.RedTip_RoleMain || UIEquipment.RedTip || UIGenieUp.HaveRedTip || UITotem.TotemRed || UISocialMail.RedTip || TradeManager.RedTip);
    }

    /// <summary>
    /// Counts down showTime from the last SetDir; once it passes zero without new input the fade
    /// plays, one time only.
    /// </summary>
    void FixedUpdate()
    {
        if (bShow == true)
        {
            showTime -= Time.deltaTime;
            if (showTime < 0f)
            {
                DoHide();
                bShow = false;
            }
        }
    }
    #endregion show-hide

    public override void InitUI()
    {
        Init();
        base.InitUI();
    }
}
