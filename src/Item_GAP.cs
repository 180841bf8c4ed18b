using UnityEngine;

public class Item_GAP : MonoBehaviour
{
    UILabel lab_Process;
    UILabel lab_GP;
    UISlider sliZJ;
    bool bInit = false;
    void InitCompent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        lab_Process = transform.FindChild("LabProV").GetComponent<UILabel>();
        lab_GP = transform.FindChild("LabPro").GetComponent<UILabel>();
        sliZJ = transform.FindChild("ProgressAdd").GetComponent<UISlider>();
    }

    /// <summary>
    /// Every call hides the row whatever the arguments; the labels and slider are looked up but not
    /// used here.
    /// </summary>
    public void SetData(int appLV, int appMaxLv,int appID)
    {
        InitCompent();
        Hide();
    }
    void Hide()
    {
        gameObject.SetActive(false);
    }
}
