/// <summary>
/// Adds nothing; everything comes from BaseCharacterControllerBase and BaseObjectController.
/// </summary>
public class BaseCharacterController : BaseCharacterControllerBase
{
}
