using UnityEngine;

/// <summary>
/// Faction war score report with buttons that pathfind to either side's leader.
/// </summary>
public class UIWorldWarReport : UIController
{
    UISlider sliClan, sliAlliance;
    GameObject objWin;

    UILabel labClan, labAlliance, labBtnClan, labBtnAlliance, labGet;
    int winType = 0;

    void InitCompent()
    {
        sliClan = transform.FindChild("sliClan").GetComponent<UISlider>();
        sliAlliance = transform.FindChild("sliAlliance").GetComponent<UISlider>();
        labClan = transform.FindChild("Lab_Clan").GetComponent<UILabel>();
        labAlliance = transform.FindChild("Lab_Alliance").GetComponent<UILabel>();

        labBtnAlliance = transform.FindChild("Btn_Alliance/Lab").GetComponent<UILabel>();
        labBtnClan = transform.FindChild("Btn_Clan/Lab").GetComponent<UILabel>();

        labGet = transform.FindChild("Btn_Re/Lab").GetComponent<UILabel>();

        objWin = transform.FindChild("spr_win").gameObject;
    }

    /// <summary>
    /// Both the close button and Btn_Re destroy the whole object, not just hide it.
    /// </summary>
    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_Alliance":
                UnitySingleton<PlayerManager>.Instance.MainPlayer.FindRole("1301联盟首领寻路");
                break;
            case "Btn_Clan":
                UnitySingleton<PlayerManager>.Instance.MainPlayer.FindRole("1301部落首领寻路");
                break;
            case "CloseReprot":
            case "Btn_Re":
                Destroy(gameObject);
                break;
        }
    }

    public void ShowThis(int clanValue, int allianceValue)
    {
        gameObject.SetActive(true);
        InitCompent();

        int myCamp = UnitySingleton<PlayerManager>.Instance.MainPlayer.m_btCamp;
        winType = 0;
        // A side with score 0 has lost: winType 2 means the clan scored 0, and 1 means the
        // alliance did.
        if (clanValue == 0)
        {
            winType = 2;
        }
        else if (allianceValue == 0)
        {
            winType = 1;
        }

        // A player with no camp cannot see the report; the window is destroyed.
        if (myCamp == 0)
        {
            if (LOG.LogError) Debug.LogError("当前没有阵营，非法操作");
            Destroy(gameObject);
            return;
        }

        // Your own side's button gets string 115404, the other side's gets 100581.
        if (myCamp == (int)CampMode.Clan)
        {
            labBtnClan.text = UnitySingleton<DataManager>.Instance.GetString(115404);
            labBtnAlliance.text = UnitySingleton<DataManager>.Instance.GetString(100581);
        }
        else
        {
            labBtnAlliance.text = UnitySingleton<DataManager>.Instance.GetString(115404);
            labBtnClan.text = UnitySingleton<DataManager>.Instance.GetString(100581);
        }

        if (winType == 0)
        {
            objWin.SetActive(false);
        }
        else
        {
            objWin.SetActive(true);
            if (winType == 1)
            {
                objWin.transform.localPosition = new Vector3(210, 226, -10);
            }
            else
            {
                objWin.transform.localPosition = new Vector3(-205, 79, -10);
            }
        }

        labGet.text = UnitySingleton<DataManager>.Instance.GetString(110065);

        // Scores come in hundredths of a percent: 4550 shows "45.5%" and a slider value of 0.455.
        float fAlliance = allianceValue / 100f;
        float fClan = clanValue / 100f;
        labAlliance.text = fAlliance.ToString() + "%";
        sliAlliance.value = fAlliance / 100f;

        labClan.text = fClan.ToString() + "%";
        sliClan.value = fClan / 100f;
    }
}
