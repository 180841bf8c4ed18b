using UnityEngine;

/// <summary>
/// Join prompt: any button press closes it after the action runs.
/// </summary>
public class UIWorldWard : UIController
{

    public override void OnUIEvent(string name, EUIEvent envent)
    {
        switch (name)
        {
            case "Btn_Join":
                JoinActive();
                break;
            case "Btn_Cancel":
                break;
        }
        Destroy(gameObject);
    }

    void JoinActive()
    {
        // Sends a teleport request of type 3 only from maps other than 1301; on 1301 Join only
        // closes the prompt.
        if (SceneManager.CurMapInfo.MapID != 1301)
        {
            MSGC2S_MISC_CHUANSONG msg = new MSGC2S_MISC_CHUANSONG();
            msg.type = 3;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
        }
    }
}
