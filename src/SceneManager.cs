using UnityEngine;

/// <summary>
/// The client's scenes: the start, the login scene and the game's maps.
/// </summary>
public class SceneManager : UnitySingleton<SceneManager>
{
    public static ClientSceneType CurClientSceneType = ClientSceneType.SCENE_START;

    /// <summary>
    /// Enters the login scene and shows the login window.
    /// </summary>
    public void GoLoginScene()
    {
        CurClientSceneType = ClientSceneType.SCENE_LOGIN;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UILogin);
    }
}
