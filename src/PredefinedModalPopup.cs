/// <summary>
/// Popups that ShowPredefinedModalPopupCommand picks by value; the modal popup view prepares the low emerald and low gold ones.
/// </summary>
public enum PredefinedModalPopup
{
    None,
    LowEmerald,
    LowGold
}
