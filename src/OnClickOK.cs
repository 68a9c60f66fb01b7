/// <summary>
/// A callback taking nothing and returning nothing, named for an OK click.
/// </summary>
public delegate void OnClickOK();
