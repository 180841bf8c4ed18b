/// <summary>
/// Holds the voice-service user number alongside the game user id string.
/// </summary>
public class MyUserInfo
{
    public int yuwaID;

    public string userID = string.Empty;
}
