using UnityEngine;
using System.Collections.Generic;

public class Item_TotemLR : MonoBehaviour
{
    bool bInit = false;

    Item_Good[] itemG = new Item_Good[4];

    void InitComponet()
    {
        if (bInit)
            return;

        bInit = true;

        for (int i = 0; i < 4; i++ )
        {
            itemG[i] = transform.FindChild("ItemMyGoods" + (i + 1)).GetComponent<Item_Good>();
        }
    }
    /// <summary>
    /// 设置显示数据
    /// </summary>
    /// <param name="strTotemList">战纹列表</param>
    public void SetData(string strTotemList)
    {
        InitComponet();

        // The list is split on the full-width comma '，', not the ASCII comma. Any part that is not
        // a number makes int.Parse throw.
        string[] strList =  strTotemList.Split(new char[] { '，' }, System.StringSplitOptions.RemoveEmptyEntries);
        List<int> totemIndexList = new List<int>();

        for(int i=0;i<strList.Length;i++)
        {
            totemIndexList.Add(int.Parse(strList[i]));
        }

        // Always fills exactly 4 slots. Items past the fourth are ignored, and missing ones show
        // empty.
        for (int i = 0; i < 4; i++)
        {
            if (i < totemIndexList.Count)
            {
                itemG[i].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(totemIndexList[i]));
            }
            else
            {
                itemG[i].ShowEmpty();
            }
        }
       

        
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
