using uFrame.Kernel;
using UniRx;

/// <summary>
/// Service of the achievements: routes the achievement commands published on the event
/// aggregator to the handlers below, which AchievementService overrides.
/// </summary>
public class AchievementServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        base.Setup();
        this.OnEvent<ShowAchievementCommand>().Subscribe(this.ShowAchievementCommandHandler).DisposeWith(this);
        this.OnEvent<UnlockAchievementCommand>().Subscribe(this.UnlockAchievementCommandHandler).DisposeWith(this);
    }

    public virtual void ShowAchievementCommandHandler(ShowAchievementCommand data)
    {
    }

    public virtual void UnlockAchievementCommandHandler(UnlockAchievementCommand data)
    {
    }
}
