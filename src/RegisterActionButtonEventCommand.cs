/// <summary>
/// Carries the inherited ActionEvent callback for registration with an action button.
/// </summary>
public class RegisterActionButtonEventCommand : RegisterActionButtonEventCommandBase
{
}
