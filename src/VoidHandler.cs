/// <summary>
/// A handler with no arguments and no return value.
/// </summary>
public delegate void VoidHandler();
