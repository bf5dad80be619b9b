// Stand-in for Facebook.Unity (the Facebook SDK): a small replacement written for this project,
// not the library's code. Calls are recorded in FB.Calls and logged, and do nothing else: Init never
// completes, so IsInitialized stays false. Nothing reaches the network.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static readonly List<string> Calls = new List<string>();
        public static bool IsInitialized { get { return false; } }
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null) { Record("Init"); }
        public static void ActivateApp() { Record("ActivateApp"); }
        static void Record(string call) { Calls.Add(call); UnityEngine.Debug.Log("[Facebook stand-in] " + call); }
    }
}
