/*
 * Base for queued loads: AssetBundleManager polls Update each frame, and a coroutine yielding the
 * object resumes once IsDone returns true.
 */
using System.Collections;


public abstract class AssetBundleLoadOperation : IEnumerator
{
    public object Current
    {
        get
        {
            return null;
        }
    }

    public abstract bool Update();

    public abstract bool IsDone();

    protected AssetBundleLoadOperation()
    {
    }

    public bool MoveNext()
    {
        return !IsDone();
    }

    public void Reset()
    {
    }
}
