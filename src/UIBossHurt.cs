using UnityEngine;

/// <summary>
/// Damage ranking panel: five top rows plus the local player's own damage, each drawn as a bar
/// relative to the top damage.
/// </summary>
public class UIBossHurt : UIWindow
{
    private Item_BossHurt[] items = new Item_BossHurt[5];
    private UILabel labMyHurt;
    private UISprite sprMyHurt;
    private bool bInit;
    private bool bOutUI;
    private UISprite sprBtn;
    private TweenPosition tp;
    public override void Show()
    {
        base.Show();
        InitComponent();
        _SetWorldBossData(worldbossMsg);
    }

    void ShowEmpty()
    {
        InitComponent();
        for (int i = 0; i < 5; i++)
        {
            items[i].ShowEmpty();
        }
        labMyHurt.text = "0";
        sprMyHurt.fillAmount = 0;
    }

    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        labMyHurt = transform.FindChild("Item_My/Label_Hurt").GetComponent<UILabel>();
        sprMyHurt = transform.FindChild("Item_My/SprHurt").GetComponent<UISprite>();
        for (int i = 0; i < 5; i++)
        {
            items[i] = transform.FindChild("Item_BossHurt" + (i + 1).ToString()).GetComponent<Item_BossHurt>();
        }
        sprBtn = transform.FindChild("btn_Move").GetComponent<UISprite>();
        tp = GetComponent<TweenPosition>();
    }

    /// <summary>
    /// Written from outside (message handling) and consumed on the next FixedUpdate, so network
    /// data is applied on the main loop rather than when it arrives.
    /// </summary>
    public static MSGS2C_LEADERWAR_HURTINFO hurtInfo = null;
    /// <summary>
    /// Last applied message, kept so Show can redraw the panel after it is reopened.
    /// </summary>
    static MSGS2C_LEADERWAR_HURTINFO worldbossMsg = null;
    public static void ClearAllMsgData()
    {
        hurtInfo = null;
        worldbossMsg = null;
    }
    void _SetWorldBossData(MSGS2C_LEADERWAR_HURTINFO hurtMsg)
    {
        if (hurtMsg != null && hurtMsg.data != null)
        {
            // Starts at 1 so an empty list never divides by zero; with data, row 0 is taken as the
            // highest damage and every bar is a fraction of it. If the top damage is 0 the ratios
            // come out as NaN or infinity.
            int maxHurt = 1;
            if (hurtMsg.data.Length > 0)
            {
                maxHurt = (int)hurtMsg.data[0].damageoutput_value;
            }
            for (int i = 0; i < 5; i++)
            {
                if (i >= hurtMsg.data.Length)
                {
                    items[i].ShowEmpty();
                }
                else
                {
                    // Example: top damage 2000, this row 500, giving a fill of 0.25.
                    items[i].SetData(hurtMsg.data[i].roleid, (int)hurtMsg.data[i].damageoutput_value, (float)((float)hurtMsg.data[i].damageoutput_value / (float)maxHurt));
                }
            }
            labMyHurt.text = hurtMsg.self_damageoutput_value.ToString();
            // The player's own fill is not clamped, so damage above the top entry gives a value
            // over 1.
            sprMyHurt.fillAmount = (float)hurtMsg.self_damageoutput_value / (float)maxHurt;
        }
        else
        {
            ShowEmpty();
        }
    }

    void UpdateHurtInfo()
    {
        if (hurtInfo != null)
        {
            // Stored before drawing and cleared after, so each message is drawn once and still
            // survives a later Show.
            worldbossMsg = hurtInfo;
            _SetWorldBossData(worldbossMsg);
            hurtInfo = null;
        }
    }

    void FixedUpdate()
    {
        UpdateHurtInfo();
    }

    public override void Hide()
    {
        // While a script is running the window is only deactivated rather than closed through the
        // base window logic.
        if (MyScriptController.startScript)
        {
            gameObject.SetActive(false);
        }
        else
        {
            base.Hide();
        }
    }
    /// <summary>
    /// Toggles the panel between its home position and 350 units to the left; the tween always
    /// starts from the current x so a toggle during a slide carries on smoothly from where it is.
    /// </summary>
    public void MoveUI()
    {
        if (bOutUI)
        {
            tp.from = new Vector3(transform.localPosition.x, 0, 0);
            tp.to = new Vector3(0, 0, 0);
            tp.ResetToBeginning();
            tp.enabled = true;
            sprBtn.flip = UIBasicSprite.Flip.Nothing;
            bOutUI = false;
        }
        else
        {
            bOutUI = true;
            sprBtn.flip = UIBasicSprite.Flip.Horizontally;
            tp.from = new Vector3(transform.localPosition.x, 0, 0);
            tp.to = new Vector3(-350, 0, 0);
            tp.ResetToBeginning();
            tp.enabled = true;
        }
    }
}
