/// <summary>
/// Declares no members; everything comes from SaveAllDataCommandBase.
/// </summary>
public class SaveAllDataCommand : SaveAllDataCommandBase
{
}
