using GameDataEditor;
using UniRx;
using uFrame.Kernel;

/// <summary>
/// Turns a ShowPredefinedModalPopupCommand into the one-button popup it names, which
/// ModalPopupUIView shows: the low emerald and low gold popups offer the shop.
/// </summary>
public class ModalPopupUIController : ModalPopupUIControllerBase
{
    public override void Setup()
    {
        base.Setup();
        OnEvent<ShowPredefinedModalPopupCommand>().Subscribe(ShowPredefinedModalPopup).DisposeWith(this);
    }

    public virtual void ShowPredefinedModalPopup(ShowPredefinedModalPopupCommand command)
    {
        var resources = AutoSingletonManager<ResourceManager>.Instance;
        var popup = new ShowSingleModalPopupCommand();
        switch (command.predefinedPopup)
        {
            case PredefinedModalPopup.LowEmerald:
                popup.description = resources.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_IAP_Emerald_Low);
                popup.confirmDescription = resources.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_IAP_Buy_Emerald);
                break;
            case PredefinedModalPopup.LowGold:
                popup.description = resources.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_IAP_Gold_Low);
                popup.confirmDescription = resources.GetLocalizedText(GDEItemKeys.Game_LocalizedText_Local_IAP_Buy_Gold);
                break;
            default:
                // None names no popup.
                return;
        }
        // Confirming closes the popup (the view adds that first) and opens the shop.
        popup.confirmCallback = () => Publish(new OpenIAPShopCommand());
        Publish(popup);
    }
}
