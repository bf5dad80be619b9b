/// <summary>
/// Carries the inherited ShouldSavePlayerPosition and UseSystemMessage flags, both false by
/// default.
/// </summary>
public class SaveGameDataCommand : SaveGameDataCommandBase
{
}
