// Stand-in for Unity Ads (UnityEngine.Monetization), an ad service that is not rebuilt here: no
// network. In test mode, the mode the game initialises in, a placement is ready once Initialize
// ran and Show calls back testModeResult at once.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class PlacementContent
    {
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(Action<ShowResult> callback)
        {
            callback(Monetization.testModeResult);
        }
    }

    public static class Monetization
    {
        /// <summary>
        /// Finished, unless a test sets another result.
        /// </summary>
        public static ShowResult testModeResult = ShowResult.Finished;

        static bool testMode;

        public static void Initialize(string gameId, bool testMode)
        {
            Monetization.testMode = testMode;
        }

        public static bool IsReady(string placementId) => testMode;

        public static PlacementContent GetPlacementContent(string placementId) => testMode ? new ShowAdPlacementContent() : null;
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// The namespace that ShopBehavior and PlayerResources import; nothing in them calls it.
    /// </summary>
    public static class Advertisement
    {
    }
}
