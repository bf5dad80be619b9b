/// <summary>
/// Concrete command whose only payload is the inherited DebugMode flag.
/// </summary>
public class ReloadAllDataCommand : ReloadAllDataCommandBase
{
}
