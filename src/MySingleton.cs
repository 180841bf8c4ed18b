/// <summary>
/// One plain (non-component) instance of T, made on first use.
/// </summary>
public class MySingleton<T> where T : new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
                _instance = new T();
            return _instance;
        }
    }
}
