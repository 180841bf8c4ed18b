/// <summary>
/// The intro movie on mobile. There is no video device here: it plays nothing and ends at once.
/// </summary>
public class MyMovieMobile : MovieBase
{
    public override void Play(VoidHandler onEnd)
    {
        if (onEnd != null)
            onEnd();
        Destroy(this);
    }
}
