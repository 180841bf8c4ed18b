using UnityEngine;

/// <summary>
/// One row of the rank title panel (UIRankTitle): the title's name and what it takes and gives.
/// </summary>
public class Item_RankTitle : MonoBehaviour
{
    bool bInit = false;
    UILabel labName;
    UILabel labDes;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labDes = transform.FindChild("Lab_Des").GetComponent<UILabel>();
    }

    public void SetData(RankTitleInfo info)
    {
        Init();
        labName.text = UnitySingleton<DataManager>.Instance.GetString(info.NameID);
        labDes.text = UnitySingleton<DataManager>.Instance.GetString(info.DesID);
        gameObject.SetActive(true);
    }
}
