/// <summary>
/// The VIP page of the recharge window: the main player's VIP level and VIP value.
/// </summary>
public class UIVipSystem : UIWindow
{
    /// <summary>
    /// Set when the main player's VIP value or time changes, so the open window shows it again.
    /// </summary>
    public static bool bRefreshUI;

    public override void Show()
    {
        gameObject.SetActive(true);
        transform.FindChild("Lab_VipLV").GetComponent<UILabel>().text = MyVip.vipLV.ToString();
        transform.FindChild("Lab_VipValue").GetComponent<UILabel>().text = MyVip.vipValue.ToString();
    }

    private void FixedUpdate()
    {
        if (bRefreshUI)
        {
            bRefreshUI = false;
            Show();
        }
    }
}
