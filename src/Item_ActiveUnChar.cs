using UnityEngine;

public class Item_ActiveUnChar : MonoBehaviour
{
    uint curMapID;
    GameObject objCheck;
    bool bInit = false;

    public void SetCheck(uint showID)
    {
        // bInit is never set here, so the check object is looked up again on every call.
        if (!bInit)
            objCheck = transform.FindChild("btn_Check").gameObject;
        objCheck.SetActive(showID == curMapID);
    }

    public void SetData(MiJingInfo mj)
    {
        gameObject.SetActive(true);
        transform.FindChild("Lab_Name").GetComponent<UILabel>().text = UnitySingleton<DataManager>.Instance.GetString(mj.NameIndex);
        string enterlv = string.Format(UnitySingleton<DataManager>.Instance.GetString(105002), mj.EnterLv);
        transform.FindChild("Lab_EnterLv").GetComponent<UILabel>().text = enterlv;
        string floor = string.Format(UnitySingleton<DataManager>.Instance.GetString(105003), mj.Floor);
        transform.FindChild("Lab_Floor").GetComponent<UILabel>().text = floor;
        transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = mj.IconName;
        transform.localPosition = new Vector3(mj.PosX, mj.PosY, 0f);
        curMapID = mj.mapID;
    }

    public void OnClick()
    {
        // This only records the click; UIActiveUnchar reads it on its next fixed step.
        UIActiveUnchar.Click_MapID = curMapID;
    }
}
