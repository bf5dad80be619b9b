using uFrame.Kernel;
using UniRx;

/// <summary>
/// Service of the ads: routes the ad commands published on the event aggregator to the handlers
/// below, which AdService overrides.
/// </summary>
public class AdServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
        this.OnEvent<AdInitCommand>().Subscribe(this.AdInitCommandHandler).DisposeWith(this);
        this.OnEvent<LoadAdCommand>().Subscribe(this.LoadAdCommandHandler).DisposeWith(this);
        this.OnEvent<ShowAdCommand>().Subscribe(this.ShowAdCommandHandler).DisposeWith(this);
        this.OnEvent<CheckNoAdPurchaseCommand>().Subscribe(this.CheckNoAdPurchaseCommandHandler).DisposeWith(this);
    }

    public virtual void AdInitCommandHandler(AdInitCommand data)
    {
    }

    public virtual void LoadAdCommandHandler(LoadAdCommand data)
    {
    }

    public virtual void ShowAdCommandHandler(ShowAdCommand data)
    {
    }

    public virtual void CheckNoAdPurchaseCommandHandler(CheckNoAdPurchaseCommand data)
    {
    }
}
