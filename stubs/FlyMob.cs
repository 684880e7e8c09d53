// Stand-in for the FlyMob interstitial ad SDK: no ad network. Load tells the listeners Loaded; Show
// of a loaded ad tells them Shown, then Closed.
using System.Collections.Generic;

public interface IFlyMobInterstitialListener
{
    void Loaded(FlyMobInterstitial interstitial);
    void Shown(FlyMobInterstitial interstitial);
    void Closed(FlyMobInterstitial interstitial);
}

public class FlyMobInterstitial
{
    readonly List<IFlyMobInterstitialListener> listeners = new List<IFlyMobInterstitialListener>();
    bool loaded;

    public FlyMobInterstitial(int zoneId) { }

    public void AddListener(IFlyMobInterstitialListener listener) => listeners.Add(listener);

    public void Load()
    {
        loaded = true;
        listeners.ForEach(listener => listener.Loaded(this));
    }

    public void Show()
    {
        if (!loaded) return;
        loaded = false;
        listeners.ForEach(listener => listener.Shown(this));
        listeners.ForEach(listener => listener.Closed(this));
    }
}
