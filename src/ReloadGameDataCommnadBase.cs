/// <summary>
/// Empty base, so derived commands inherit no fields or properties.
/// </summary>
public class ReloadGameDataCommnadBase
{
}
