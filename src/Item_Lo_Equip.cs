using UnityEngine;

public class Item_Lo_Equip : MonoBehaviour
{
    UILabel labName;
    Item_Good itemG;

    bool bInit = false;

    void InitComponetn()
    {
        if (bInit)
            return;

        bInit = true;
        labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        itemG = transform.FindChild("ItemMyGoods").GetComponent<Item_Good>();
    }

    public void SetData(int GoodIndex)
    {
        InitComponetn();

        // An unknown index hides the row instead of showing blanks.
        GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(GoodIndex);
        if (data == null)
        {
            Hide();
            return;
        }
        labName.text = data.GetName(true);
        itemG.SetData(data);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
