// Stand-in for the AdMob plug-in: no ads; each call says what would be shown and reports it done.
using System;

public class Ads
{
    public static Ads ads = new Ads();

    /// <summary>An interstitial, then the action, as when the player closes the ad.</summary>
    public void showAdMobInterstitialOnly(Action onClosed)
    {
        Console.Out.WriteLine("Ads: interstitial shown");
        onClosed?.Invoke();
    }

    /// <summary>A rewarded video, watched to the end: the action gives the reward.</summary>
    public void showRewardedVideo(Action onWatched)
    {
        Console.Out.WriteLine("Ads: rewarded video watched");
        onWatched?.Invoke();
    }
}
