/// <summary>
/// The world's live objects, ticked together by App's Loop every 0.1 s once the data is ready.
/// The world's object classes are not part of this client's code, so there is nothing to tick yet.
/// </summary>
public class ObjectManager
{
    public void Loop()
    {
    }
}
