/// <summary>
/// The intro movie on desktop. There is no video device here: it plays nothing and ends at once.
/// </summary>
public class MyMovie : MovieBase
{
    public override void Play(VoidHandler onEnd)
    {
        if (onEnd != null)
            onEnd();
        Destroy(this);
    }
}
