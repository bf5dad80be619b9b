// Stand-in for Unity's achievement service (UnityEngine.Social with UnityEngine.SocialPlatforms,
// which fronts Game Center / Google Play Games): a small replacement written for this project, not
// the library's code. No one is ever signed in: Authenticate answers false. Every call is
// recorded in Social.Calls (and logged) and does nothing else; ReportProgress answers false.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static readonly List<string> Calls = new List<string>();

        class LocalUser : ILocalUser
        {
            public bool authenticated { get { return false; } }
            public string userName { get { return ""; } }
            public void Authenticate(Action<bool> callback) { Record("Authenticate"); if (callback != null) callback(false); }
        }

        static readonly LocalUser _localUser = new LocalUser();
        public static ILocalUser localUser { get { return _localUser; } }

        static void Record(string call) { Calls.Add(call); Debug.Log("[Social stand-in] " + call); }

        public static void ShowAchievementsUI() { Record("ShowAchievementsUI"); }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Record("ReportProgress " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture));
            if (callback != null) callback(false);
        }
    }
}
