/// <summary>
/// This controller has no overrides; popups open and close like every panel (BaseUIController).
/// </summary>
public class BasePopupUIController : BasePopupUIControllerBase
{
}
