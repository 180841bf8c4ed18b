/// <summary>
/// Where the main player's model is shown: on the choose screen, on the create screen, or in the
/// game.
/// </summary>
public enum CreateType
{
    NormalUse = 0,
    ChoosePlayer = 1,
    CreatePlayer = 2,
}
