/// <summary>
/// Neither it nor its base declares members, so instances hold no state.
/// </summary>
public class ReloadGameDataCommnad : ReloadGameDataCommnadBase
{
}
