/// <summary>
/// The model an awakening stage shows for one occupation: the model's id, and its height and
/// scale on the screen.
/// </summary>
public class OccstageupStageModel
{
    public int Occupation;
    public int mID;
    public float PosY;
    public float fScale;
}
