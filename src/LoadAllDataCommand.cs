/// <summary>
/// Declares no members; everything comes from LoadAllDataCommandBase.
/// </summary>
public class LoadAllDataCommand : LoadAllDataCommandBase
{
}
