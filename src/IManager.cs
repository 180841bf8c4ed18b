/// <summary>
/// The game's manager components: each readies itself in Init.
/// </summary>
public interface IManager
{
    bool Init();
}
