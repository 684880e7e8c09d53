// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network. Initialize makes an
// ad ready; Show writes to the engine's log.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId, bool testMode) => ready = true;
        public static bool isReady() => ready;
        public static void Show() => Debug.Log("Unity Ads: video ad shown");
    }
}
