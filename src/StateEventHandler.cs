/// <summary>
/// Takes any number of untyped arguments. Handlers must cast each item themselves and check the
/// array length.
/// </summary>
public delegate void StateEventHandler(params object[] infos);
