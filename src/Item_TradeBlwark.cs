using UnityEngine;

public class Item_TradeBlwark : MonoBehaviour {
    private UILabel labName;
    private UILabel labTeam;
    private UISprite sprIcon;
    private bool bInit;
    private int jdID;
    /// <summary>
    /// This stays empty until InitItem runs. While it is empty, a click does nothing.
    /// </summary>
    private string strBlwarkOrgName = string.Empty;

    private void InitComponent() {
        if (bInit) {
            return;
        }
        bInit = true;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        labTeam = transform.FindChild("LabTeam").GetComponent<UILabel>();
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
    }

    public void InitItem(TradeWarBlwarkC tbc) {
        InitComponent();
        strBlwarkOrgName = tbc.OrgName;
        labName.text = UnitySingleton<DataManager>.Instance.GetString(tbc.NameIndex);
        jdID = tbc.Index;
        SetState();
    }

    private void SetState() {
        int state = 0;
        // A stronghold with no entry in battleResState is treated as state 0.
        if (UnitySingleton<DataManager>.Instance.battleResState.ContainsKey(jdID)) {
            state = UnitySingleton<DataManager>.Instance.battleResState[jdID];
        }
        // Only states 0 to 2 are handled. Any other value leaves the previous icon and text.
        switch (state)
        {
            case 0: sprIcon.spriteName = "Icon_0394"; labTeam.text = UnitySingleton<DataManager>.Instance.GetString(102138); break;
            case 1: sprIcon.spriteName = "Icon_0396"; labTeam.text = UnitySingleton<DataManager>.Instance.GetString(102151); break;
            case 2: sprIcon.spriteName = "Icon_0395"; labTeam.text = UnitySingleton<DataManager>.Instance.GetString(102152); break;
        }
    }

    /// <summary>
    /// This refreshes the state alone. It relies on InitItem having set jdID first.
    /// </summary>
    public void RefreshData() {
        InitComponent();
        SetState();
    }

    private void OnClick() {
        if (!strBlwarkOrgName.Equals(string.Empty))
        {
            UnitySingleton<PlayerManager>.Instance.MainPlayer.FindRole(strBlwarkOrgName, false);
        }
    }
}
