// Stand-in for Unity Ads, an ad service that is not rebuilt here: no ad is ready unless the host
// sets one, and showing it hands that setting's result to the caller. Not Unity's code.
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
        /// <summary>Host setting: how the ready ad ends; null when no ad is ready.</summary>
        public static ShowResult? readyResult;

        public static bool IsReady(string placementId) => readyResult.HasValue;

        public static void Show(string placementId, ShowOptions options)
        {
            if (readyResult.HasValue) options?.resultCallback?.Invoke(readyResult.Value);
        }
    }
}
