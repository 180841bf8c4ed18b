using UnityEngine;

public class Item_GIP_BS : MonoBehaviour {

    UILabel labPro;
    UILabel labName;
    GameObject objLock;
    UISprite sprVip;
    UISprite sprIcon;
    bool bInit = false;

    void InitComponent()
    {
        if (bInit)
            return;
        labPro = transform.FindChild("LabPro").GetComponent<UILabel>();
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
        objLock = transform.FindChild("sprLock").gameObject;
        sprVip = transform.FindChild("sprVip").GetComponent<UISprite>();
    }

    /// <summary>
    /// gID is the gem goods id, where 0 or below means an empty socket; isLock takes priority over
    /// it.
    /// </summary>
    public void SetData(int gID, bool isLock, int vipLv,string strIcon)
    {
        this.gameObject.SetActive(true);

        InitComponent();
        objLock.SetActive(isLock);
        // The membership badge is shown only together with the lock icon.
        sprVip.enabled = isLock;

        if(isLock)
        {
            labPro.gameObject.SetActive(false);
            // The sprite name is "V" plus the level, as produced by Helper.IntToString with width
            // 2.
            sprVip.spriteName = "V" + Helper.IntToString(vipLv, 2);
            labName.text = UnitySingleton<DataManager>.Instance.GetString(501115);
            sprIcon.enabled = false;
        }
        else if (gID > 0)
        {
            GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(gID);
            // An unknown gem id returns early and leaves the name, icon and stats from the earlier
            // state.
            if (data == null)
                return;
            sprIcon.spriteName = strIcon;
            sprIcon.enabled = true;

            string str = string.Empty;
            
            labName.text = data.GetName(true);
            for (int i = 0; i < data.addInfo.Count; ++i)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    str += "\n";
                }
                str += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(data.addInfo[i].Type, data.addInfo[i].Value);
            }
            labPro.text = str;
            labPro.gameObject.SetActive(true);
        }
        else
        {
            // The empty socket uses the same localized title as the locked one, with no icon or
            // stats.
            labName.text = UnitySingleton<DataManager>.Instance.GetString(501115);
            labPro.gameObject.SetActive(false);
            sprIcon.enabled = false;
        }


    }

    /// <summary>
    /// The position is reset so the hidden slot does not offset the table layout.
    /// </summary>
    public void SetHide()
    {
        this.gameObject.SetActive(false);
        transform.localPosition = Vector3.zero;
    }
}
