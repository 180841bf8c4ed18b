using UnityEngine;

public class Item_TWAppM : MonoBehaviour {
    private bool bInit;
    private UISprite sprVip;
    private UILabel labName;
    private UILabel labLv;
    private UILabel labGX;
    private GameObject objAppoint;
    private GameObject objFire;
    /// <summary>
    /// The position is stored as a byte, so job IDs above 255 wrap around.
    /// </summary>
    private byte curJob;
    private uint playerID;

    public void Hide() {
        gameObject.SetActive(false);
    }

    private void InitComponent() {
        if (bInit) {
            return;
        }
        bInit = true;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        labLv = transform.FindChild("LabLv").GetComponent<UILabel>();
        labGX = transform.FindChild("LabGX").GetComponent<UILabel>();
        sprVip = transform.FindChild("SprVip").GetComponent<UISprite>();
        objAppoint = transform.FindChild("Btn_Appoint").gameObject;
        objFire = transform.FindChild("Btn_CX").gameObject;
    }

    public void SetData(TradeMemberInfo tm, int curJobID, uint curOffcialPlayerID) {
        InitComponent();
        gameObject.SetActive(true);
        labName.text = tm.szRoleName;
        labLv.text = tm.level.ToString();
        labGX.text = tm.laskWeekContribute.ToString();
        // The VIP sprite name uses a two-digit padded level, for example 5 gives "V05".
        sprVip.spriteName = "V" + Helper.IntToString(tm.vipLevel, 2);
        // The officer already in this post can only be dismissed, and any other member can only be
        // appointed.
        objAppoint.SetActive(curOffcialPlayerID != tm.roleid);
        objFire.SetActive(curOffcialPlayerID == tm.roleid);
        curJob = (byte)curJobID;
        playerID = tm.roleid;
    }

    public void AppointMe() {
        MSGC2S_NEWFVF_APPOINT vf = new MSGC2S_NEWFVF_APPOINT();
        vf.nRoleID = playerID;
        vf.ucPos = curJob;
        // ucType 1 means appoint and 2 means dismiss, for the same role and position.
        vf.ucType = 1;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(vf));
    }

    public void FireMe() {
        MSGC2S_NEWFVF_APPOINT vf = new MSGC2S_NEWFVF_APPOINT();
        vf.nRoleID = playerID;
        vf.ucPos = curJob;
        vf.ucType = 2;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(vf));
    }
}
