// Stand-in for Unity Ads (UnityEngine.Advertisements): no network; a shown video prints one line
// and, as in the SDK, Show returns at once: the video ends at the next frame with the viewer's
// result, Finished unless a test sets another.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        static Action ending;

        /** How the viewer ends the next videos. */
        public static ShowResult viewerResult = ShowResult.Finished;

        internal static void Reset()
        {
            initialized = false;
            ending = null;
            viewerResult = ShowResult.Finished;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool isReady()
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad: rewarded video, " + viewerResult);
            ShowResult result = viewerResult;
            ending = () => showOptions.resultCallback(result);
        }

        /** The video shown closes; Host calls it each frame. */
        internal static void End()
        {
            Action end = ending;
            ending = null;
            if (end != null)
                end();
        }
    }
}
