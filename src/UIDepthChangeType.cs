/// <summary>
/// How a UI changes the depth of open UIs: Push opens one more level, Pop closes the top one.
/// </summary>
public enum UIDepthChangeType
{
    Push,
    Pop
}
