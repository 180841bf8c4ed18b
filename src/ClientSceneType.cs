/// <summary>
/// The scene the client is in.
/// </summary>
public enum ClientSceneType
{
    SCENE_START,
    SCENE_LOGIN,
    SCENE_MAP,
    /// <summary>
    /// Between two scenes, while the next one loads.
    /// </summary>
    SCENE_LOADING,
}
