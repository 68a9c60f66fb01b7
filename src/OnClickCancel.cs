/// <summary>
/// A callback taking nothing and returning nothing, named for a cancel click.
/// </summary>
public delegate void OnClickCancel();
