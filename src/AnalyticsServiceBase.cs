/*
 * Setup subscribes one handler per Analytics event type, eight in all, and disposes each
 * subscription with the service. The handlers here are empty virtual methods, so an event reaches
 * the analytics only through an override such as AnalyticsService's.
 */
using uFrame.Kernel;
using UniRx;

/// <summary>
/// Service of the analytics: routes the Analytics* events published on the event aggregator to
/// the handlers below, which AnalyticsService overrides.
/// </summary>
public class AnalyticsServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
{
    public override void Setup()
    {
        // The base setup runs before the subscriptions. A derived Setup that skips this call
        // leaves every Analytics event unhandled.
        base.Setup();
        this.OnEvent<AnalyticsBasketUseEvent>().Subscribe(this.AnalyticsBasketUseEventHandler).DisposeWith(this);
        this.OnEvent<AnalyticsBasketStoneNavUseEvent>().Subscribe(this.AnalyticsBasketStoneNavUseEventHandler).DisposeWith(this);
        this.OnEvent<AnalyticsGalleryCollectEvent>().Subscribe(this.AnalyticsGalleryCollectEventHandler).DisposeWith(this);
        this.OnEvent<AnalyticsGalleryPopupReadEvent>().Subscribe(this.AnalyticsGalleryPopupReadEventHandler).DisposeWith(this);
        this.OnEvent<AnalyticsMinigameClearEvent>().Subscribe(this.AnalyticsMinigameClearEventHandler).DisposeWith(this);
        this.OnEvent<AnalyticsQuestStartEvent>().Subscribe(this.AnalyticsQuestStartEventHandler).DisposeWith(this);
        this.OnEvent<AnalyticsQuestEndEvent>().Subscribe(this.AnalyticsQuestEndEventHandler).DisposeWith(this);
        this.OnEvent<AnalyticsStartSecondGameEvent>().Subscribe(this.AnalyticsStartSecondGameEventHandler).DisposeWith(this);
    }

    /// <summary>
    /// An event with no override is received and ignored.
    /// </summary>
    public virtual void AnalyticsBasketUseEventHandler(AnalyticsBasketUseEvent data) { }
    public virtual void AnalyticsBasketStoneNavUseEventHandler(AnalyticsBasketStoneNavUseEvent data) { }
    public virtual void AnalyticsGalleryCollectEventHandler(AnalyticsGalleryCollectEvent data) { }
    public virtual void AnalyticsGalleryPopupReadEventHandler(AnalyticsGalleryPopupReadEvent data) { }
    public virtual void AnalyticsMinigameClearEventHandler(AnalyticsMinigameClearEvent data) { }
    public virtual void AnalyticsQuestStartEventHandler(AnalyticsQuestStartEvent data) { }
    public virtual void AnalyticsQuestEndEventHandler(AnalyticsQuestEndEvent data) { }
    public virtual void AnalyticsStartSecondGameEventHandler(AnalyticsStartSecondGameEvent data) { }
}
