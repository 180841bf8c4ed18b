/// <summary>
/// The scene the client is in.
/// </summary>
public enum ClientSceneType
{
    SCENE_START,
    SCENE_LOGIN,
    SCENE_MAP,
}
