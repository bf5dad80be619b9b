// Stand-in for UnityEngine.Advertisements (Unity Ads): a small replacement written for this
// project, not the library's code. Nothing is fetched or shown. Whether a placement is ready and
// how a show ends come from one setting that the host or a test sets (AdStandIn.Answer); the
// default is "not ready". Every call is recorded in AdStandIn.Calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
        public string gamerSid { get; set; }
    }

    /// <summary>What the ad stand-in answers: not ready (default), or a show that ends finished, skipped or failed.</summary>
    public enum AdAnswer { NotReady, Finished, Skipped, Failed }

    public static class AdStandIn
    {
        public static AdAnswer Answer = AdAnswer.NotReady;
        public static readonly List<string> Calls = new List<string>();

        /// <summary>Sets the answer from a word: "notready", "finish(ed)", "skip(ped)", "fail(ed)". False if unknown.</summary>
        public static bool Set(string word)
        {
            switch ((word ?? "").Trim().ToLowerInvariant().Replace(" ", "").Replace("-", "").Replace("_", ""))
            {
                case "notready": case "none": Answer = AdAnswer.NotReady; return true;
                case "finish": case "finished": Answer = AdAnswer.Finished; return true;
                case "skip": case "skipped": Answer = AdAnswer.Skipped; return true;
                case "fail": case "failed": Answer = AdAnswer.Failed; return true;
            }
            return false;
        }

        public static void Reset() { Answer = AdAnswer.NotReady; Calls.Clear(); Advertisement.ResetState(); }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static bool isSupported { get { return true; } }
        public static bool testMode { get; private set; }
        public static bool isShowing { get { return false; } }

        internal static void ResetState() { isInitialized = false; testMode = false; }

        public static void Initialize(string gameId, bool testMode = false)
        {
            AdStandIn.Calls.Add("Initialize " + gameId + " test=" + testMode);
            isInitialized = true;
            Advertisement.testMode = testMode;
        }

        public static bool IsReady() { return IsReady(null); }

        public static bool IsReady(string placementId)
        {
            bool ready = AdStandIn.Answer != AdAnswer.NotReady;
            AdStandIn.Calls.Add("IsReady " + (placementId ?? "") + " = " + ready);
            return ready;
        }

        public static void Show() { Show(null, null); }
        public static void Show(string placementId) { Show(placementId, null); }
        public static void Show(ShowOptions options) { Show(null, options); }

        /// <summary>Ends the show at once with the set answer; with "not ready" nothing is shown and no result comes.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            AdStandIn.Calls.Add("Show " + (placementId ?? ""));
            ShowResult result;
            switch (AdStandIn.Answer)
            {
                case AdAnswer.Finished: result = ShowResult.Finished; break;
                case AdAnswer.Skipped: result = ShowResult.Skipped; break;
                case AdAnswer.Failed: result = ShowResult.Failed; break;
                default: return;
            }
            AdStandIn.Calls.Add("Result " + result);
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}
