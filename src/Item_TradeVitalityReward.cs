using System;
using UnityEngine;

/// <summary>
/// One tier reward on the activity bar. Clicking it either shows the item tip or sends the claim
/// request.
/// </summary>
public class Item_TradeVitalityReward : MonoBehaviour
{
    private GoodsData gD;
    private int stageIndex;
    /// <summary>
    /// -1 means not set up or hidden; otherwise it holds the server stage state, where 0 can be
    /// claimed and 1 is already claimed.
    /// </summary>
    private int state = -1;
    private bool NotShowEffect;

    public void Hide()
    {
        this.state = -1;
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Tiers that are hidden or limited by job only show the item tip, even when their state is 0.
    /// </summary>
    private void OnClick()
    {
        if ((this.state == -1) || this.NotShowEffect)
        {
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(this.gD, GoodsPosType.OtherDefault, null);
        }
        else if (this.state == 0)
        {
            MSGC2S_FAMILY_VITALITYREWARD message2 = new MSGC2S_FAMILY_VITALITYREWARD();
            message2.nScriptIdx = this.stageIndex;
            message2.nType = 1;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(message2));
        }
    }

    public void SetData(VitalityStageInfo vsi)
    {
        this.state = -1;
        this.stageIndex = vsi.Index;
        if (vsi.areward.GoodIndex == 0)
        {
            this.Hide();
        }
        else
        {
            this.gD = UnitySingleton<GoodsManager>.Instance.GetGoods(vsi.areward.GoodIndex);
            if (this.gD == null)
            {
                this.Hide();
            }
            else
            {
                int gameVitality = UnitySingleton<TradeManager>.Instance.CurGameVitality;
                // A tier with a job limit never shows the claimable or claimed marks.
                this.NotShowEffect = vsi.JobLimit > 0;
                base.transform.localPosition = new Vector3((float)vsi.PosX, -300f, 0f);
                base.gameObject.SetActive(true);
                base.transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = this.gD.IconName;
                this.state = UnitySingleton<TradeManager>.Instance.GetVitalityStageState(vsi.Index);
                // The claimable glow needs the tier to be unclaimed and the points to have reached
                // its goal.
                bool active = (this.state != 1) && (gameVitality >= vsi.Goal);
                active = active && !this.NotShowEffect;
                base.transform.FindChild("Lab_Need").GetComponent<UILabel>().text = vsi.Goal.ToString();
                base.transform.FindChild("_lab").gameObject.SetActive((this.state == 1) && !this.NotShowEffect);
                base.transform.FindChild("sprCanGet").gameObject.SetActive(active);
            }
        }
    }
}
