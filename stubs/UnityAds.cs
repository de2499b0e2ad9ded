// Stand-in for the Unity Ads plugin, an ad service that can't be reached here: a video is ready
// once initialized, and a shown one ends with result, Finished unless a run sets another.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool initialized;
        public static ShowResult result = ShowResult.Finished;
        public static void Initialize(string appId, bool testMode) => initialized = true;
        public static bool isReady() => initialized;
        public static void Show(string zoneId, ShowOptions options) => options.resultCallback(result);
    }
}
