using UnityEngine;
/// <summary>
/// 战队详情职位
/// </summary>
public class Item_TWarJob : MonoBehaviour {
    private uint playerID;
    private UILabel labname;
    private bool bInit;

    private int JobType = 1;

    public uint GetPlayerID() {
        return playerID;
    }

    private void InitComponent() {
        if (bInit) {
            return;
        }
        bInit = true;
        labname = transform.FindChild("Lab_Name").GetComponent<UILabel>();
    }

    public void SetData(TradeWarOffcialInfo twO, int ty) {
        InitComponent();
        // If there is no officer info or the role ID is 0, the slot shows the vacant text and
        // keeps the passed-in type.
        playerID = 0;
        if (twO != null) {
            JobType = twO.ucPos;
            playerID = twO.nRoleID;
        } else {
            JobType = ty;
        }

        if (playerID == 0 || twO == null) {
            labname.text = UnitySingleton<DataManager>.Instance.GetString(102110);
        } else {
            labname.text = twO.szRoleName;
        }
    }
}
