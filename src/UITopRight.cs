using UnityEngine;

/// <summary>
/// The top right of the main screen: the minimap (part "Map", UITopRight_Map) and the button
/// list (part "Btn", UITopRight_Btn). GetBtnType names the button list the scene the player is
/// in shows.
/// </summary>
public class UITopRight : UIWindow
{
    UITopRight_Map map;

    /// <summary>
    /// The button list (part "Btn").
    /// </summary>
    public UITopRight_Btn btn;

    public override void InitUI()
    {
        map = transform.FindChild("Map").GetComponent<UITopRight_Map>();
        map.InitUI();
        btn = transform.FindChild("Btn").GetComponent<UITopRight_Btn>();
        btn.InitUI();
        base.InitUI();
    }

    public override void Show()
    {
        base.Show();
        map.Show();
        btn.Show();
    }

    /// <summary>
    /// Shows the button list's red dots again (UIManager.ShowAllUIRedTip).
    /// </summary>
    void UpdateRedTip()
    {
        if (btn != null)
            btn.UpdateRedTip();
    }

    /// <summary>
    /// The button list of the current scene: the arena's in the arena and the PVP field, the
    /// room's (with its leave button) in the rooms one can leave and the cross-server
    /// battlefield, else the usual function buttons.
    /// </summary>
    public static TopRightBtnType GetBtnType()
    {
        if (SceneManager.NowInCrossBattlefield)
            return TopRightBtnType.Btn_Room;
        switch (SceneManager.CurServerSceneType)
        {
            case ServerSceneType.REGIONAI_TYPE_NEWARENA:
            case ServerSceneType.REGIONAI_TYPE_PVP:
                return TopRightBtnType.Btn_Arena;
            case ServerSceneType.REGIONAI_TYPE_NORMALCOPY:
            case ServerSceneType.REGIONAI_TYPE_THOUSANDTOWERS:
            case ServerSceneType.REGIONAI_TYPE_LEADERWAR:
            case ServerSceneType.REGIONAI_TYPE_FVE:
            case ServerSceneType.REGIONAI_TYPE_DEVILLACEY:
            case ServerSceneType.ROOM_USAGE_MAGICPORTAL:
            case ServerSceneType.ROOM_USAGE_LOADBALANCE:
            case ServerSceneType.ROOM_USAGE_DIMEN:
            case ServerSceneType.ROOM_USAGE_SPECIALCOPY:
            case ServerSceneType.REGIONAI_TYPE_CRYSTALMARK:
                return TopRightBtnType.Btn_Room;
            default:
                return TopRightBtnType.Btn_Function;
        }
    }
}
