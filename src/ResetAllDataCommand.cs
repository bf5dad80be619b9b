/// <summary>
/// Declares no members; everything comes from ResetAllDataCommandBase.
/// </summary>
public class ResetAllDataCommand : ResetAllDataCommandBase
{
}
