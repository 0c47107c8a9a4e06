// STAND-IN of Unity Ads (UnityEngine.Advertisements), an ad service that can't be reached here: after
// Initialize an ad is ready, and showing it reports Finished, as a fully watched ad does.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // What the service answers: Finished, Skipped, Failed, or NotReady (no ad to show).
        public static string answer = Environment.GetEnvironmentVariable("UNITY_ADS") ?? "Finished";
        private static bool initialized;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool IsReady(string placementId) { return initialized && answer != "NotReady"; }

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback((ShowResult)Enum.Parse(typeof(ShowResult), answer));
        }
    }
}
