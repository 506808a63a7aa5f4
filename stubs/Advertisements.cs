// A plain stand-in for the Unity Ads service: it shows no ads, prints what it would show and reports the outcome
// that a test has set, Finished unless set otherwise.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static string gameId;

        public static ShowResult outcome = ShowResult.Finished;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) => Advertisement.gameId = gameId;

        public static bool IsReady() => !string.IsNullOrEmpty(gameId);

        public static bool IsReady(string placementId) => IsReady();

        public static void Show() => Console.WriteLine("video ad shown");

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("video ad shown: " + placementId);
            showOptions.resultCallback?.Invoke(outcome);
        }
    }
}
