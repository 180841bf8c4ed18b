using UnityEngine;

/// <summary>
/// One row of the daily activity goal list: its name, its target, the current count over the goal
/// count, and a go-to button.
/// </summary>
public class Item_TradeTarget : MonoBehaviour
{
    private UILabel labName;
    private UILabel labTarget;
    private UILabel labNum;
    private UILabel labVilitaNum;
    private GameObject objIsOver;
    private GoWayInfo goWay;
    private bool binit;
    private int ThisVitalityIndex;
    private int maxDoNum;
    private GameObject objGo;

    private void InitComponent()
    {
        if (!this.binit)
        {
            this.binit = true;
            this.labName = base.transform.FindChild("Label_Name").GetComponent<UILabel>();
            this.labTarget = base.transform.FindChild("Label_Target").GetComponent<UILabel>();
            this.labNum = base.transform.FindChild("Label_JoinTime").GetComponent<UILabel>();
            this.objIsOver = base.transform.FindChild("IsOver").gameObject;
            this.objGo = base.transform.FindChild("Btn_Go").gameObject;
            this.labVilitaNum = base.transform.FindChild("Label_HYNum").GetComponent<UILabel>();
        }
    }

    public void SetData(VitalityInfo vInfo)
    {
        this.InitComponent();
        this.labName.text = UnitySingleton<DataManager>.Instance.GetString(vInfo.TextID);
        this.labTarget.text = UnitySingleton<DataManager>.Instance.GetString(vInfo.StringID);
        this.labVilitaNum.text = vInfo.Point.ToString();
        this.ThisVitalityIndex = vInfo.ScriptEnum;
        this.maxDoNum = vInfo.FinalValue;
        this.ShowVitalityPro();

        // goWay is stored after ShowVitalityPro; that method does not read it.
        this.goWay = vInfo.goInfo;
    }

    /// <summary>
    /// The guild window closes only when the go-way call reports success.
    /// </summary>
    public void GoWay()
    {
        if ((this.goWay != null) && this.goWay.GoWay(0, null))
        {
            UnitySingleton<UIManager>.Instance.CloseWindowByID(UI_ID_NAME.UITrade, false);
        }
    }

    /// <summary>
    /// state 1 marks the goal as finished: count in red, done mark shown. The go button shows only
    /// for state 0. Index 0 leaves the labels unchanged; a goal the day has not told of shows 0.
    /// </summary>
    public void ShowVitalityPro()
    {
        if (this.ThisVitalityIndex != 0)
        {
            MyDayActiveInfo myDayActiveInfo = UnitySingleton<TradeManager>.Instance.GetMyDayActiveInfo(this.ThisVitalityIndex);
            if (myDayActiveInfo != null)
            {
                this.labNum.text = myDayActiveInfo.curval.ToString() + "/" + this.maxDoNum.ToString();
                this.labNum.color = (myDayActiveInfo.state != 1) ? Color.white : Color.red;
                this.objIsOver.SetActive(myDayActiveInfo.state == 1);
                this.objGo.SetActive(myDayActiveInfo.state == 0);
            }
        }
    }

    public void Hide()
    {
        base.gameObject.SetActive(false);
    }
}
