// Stand-in for the AdMob plug-in: no ad network. A banner is only written to the engine's log.
using UnityEngine;

public enum AdsPosition { Bottom }

public static class AdmobPlugin
{
    public static void CreateBanner(AdsPosition position, string adUnitId, bool autoShow) =>
        Debug.Log("AdMob: banner " + adUnitId + " at " + position);
}
