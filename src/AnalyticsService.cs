/*
 * Each handler is reached through a subscription made in AnalyticsServiceBase.Setup. Three events
 * send only their name with null data. The other five copy named fields into a new dictionary on
 * each call: for example, a minigame clear sends gameName, clearTimespan and failCount. Keys go
 * out exactly as spelled, so LastQuestFullName keeps its capital while questFullName does not.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Hands each Analytics* event to the analytics service as a custom event of the same name
/// (without "Analytics" and "Event") with the event's fields as parameters.
/// </summary>
public class AnalyticsService : AnalyticsServiceBase
{
    /// <summary>
    /// Data defaults to null, which the three name-only events use.
    /// </summary>
    static void Send(string name, Dictionary<string, object> data = null)
    {
        UnityEngine.Analytics.Analytics.CustomEvent(name, data);
    }

    public override void AnalyticsBasketUseEventHandler(AnalyticsBasketUseEvent data)
    {
        Send("BasketUse");
    }

    public override void AnalyticsBasketStoneNavUseEventHandler(AnalyticsBasketStoneNavUseEvent data)
    {
        Send("BasketStoneNavUse", new Dictionary<string, object> { { "LastQuestFullName", data.LastQuestFullName } });
    }

    public override void AnalyticsGalleryCollectEventHandler(AnalyticsGalleryCollectEvent data)
    {
        Send("GalleryCollect");
    }

    public override void AnalyticsGalleryPopupReadEventHandler(AnalyticsGalleryPopupReadEvent data)
    {
        Send("GalleryPopupRead", new Dictionary<string, object> { { "readTime", data.readTime } });
    }

    public override void AnalyticsMinigameClearEventHandler(AnalyticsMinigameClearEvent data)
    {
        Send("MinigameClear", new Dictionary<string, object>
        {
            { "gameName", data.gameName }, { "clearTimespan", data.clearTimespan }, { "failCount", data.failCount }
        });
    }

    public override void AnalyticsQuestStartEventHandler(AnalyticsQuestStartEvent data)
    {
        Send("QuestStart", new Dictionary<string, object> { { "questFullName", data.questFullName }, { "timespan", data.timespan } });
    }

    public override void AnalyticsQuestEndEventHandler(AnalyticsQuestEndEvent data)
    {
        Send("QuestEnd", new Dictionary<string, object> { { "questFullName", data.questFullName }, { "timespan", data.timespan } });
    }

    public override void AnalyticsStartSecondGameEventHandler(AnalyticsStartSecondGameEvent data)
    {
        Send("StartSecondGame");
    }
}
