using UnityEngine;

/// <summary>
/// Boss reward screen laid out for five ranks; children are found by index from 0 to 4, reward
/// items from 1 to 5.
/// </summary>
public class UIBossRewardResult : UIWindow
{
    bool bInit = false;
    UIDragControl dragC;

    UILabel[] labName = new UILabel[5];
    UILabel[] labHurt = new UILabel[5];
    ItemBossReward[] rewards = new ItemBossReward[5];
    GameObject[] objRank = new GameObject[5];

    UILabel labMyHurt, labRank;
    UILabel labBtn;
    int myRank = -1;

    void InitCompent()
    {
        if (bInit)
            return;
        bInit = true;
        dragC = transform.FindChild("Panel").GetComponent<UIDragControl>();

        labBtn = transform.FindChild("Btn_ExitActive/Label").GetComponent<UILabel>();
        for (int i = 0; i < 5; i++)
        {
            labName[i] = transform.FindChild("LabName/Label_Name" + i.ToString()).GetComponent<UILabel>();
            labHurt[i] = transform.FindChild("LabHurt/Label_Hurt" + i.ToString()).GetComponent<UILabel>();
            objRank[i] = transform.FindChild("fream/rank" + i.ToString()).gameObject;
            // Reward items are found under the drag panel, not the window root.
            rewards[i] = dragC.transform.FindChild("Grid/ItemBossReward" + (i + 1).ToString()).GetComponent<ItemBossReward>();
        }
        labMyHurt = transform.FindChild("Label_MyHurt").GetComponent<UILabel>();
        labRank = transform.FindChild("Label_MyReward").GetComponent<UILabel>();
    }

    public void ShowBossResult()
    {
    }

    public override void Hide()
    {
        base.Hide();
    }
}
