// Stand-in for UnityEngine.Analytics (Unity Analytics) and for the GoogleAnalyticsV4 component:
// a small replacement written for this project, not the libraries' code. Events are recorded in
// Analytics.Events (name and parameters) and sent nowhere.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

    public static class Analytics
    {
        /// <summary>Each recorded event as "name key=value, ...", in the order sent.</summary>
        public static readonly List<string> Events = new List<string>();

        public static AnalyticsResult CustomEvent(string customEventName) { return CustomEvent(customEventName, null); }

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            if (string.IsNullOrEmpty(customEventName)) return AnalyticsResult.InvalidData;
            string data = eventData == null ? "" : " " + string.Join(", ", eventData.Select(p => p.Key + "=" + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
            Events.Add(customEventName + data);
            Debug.Log("[Analytics stand-in] " + customEventName + data);
            return AnalyticsResult.Ok;
        }
    }
}

/// <summary>Stand-in for the Google Analytics v4 component: a plain component, its creation logged; nothing is sent.</summary>
public class GoogleAnalyticsV4 : UnityEngine.MonoBehaviour
{
    void Awake() { UnityEngine.Debug.Log("[Analytics stand-in] GoogleAnalyticsV4 created on " + name); }
}
