// Stand-in for ChartboostMediator, the game's door to the Chartboost ad service (interstitials
// between levels). There is no ad service here: an ad is logged with its location and closes at
// once, calling back as a closed ad does.
using System;
using UnityEngine;

public static class ChartboostMediator
{
    /// <summary>Shown before a level starts.</summary>
    public const string Matchbox_LevelStart = "Matchbox_LevelStart";

    /// <summary>Shown back on the island after a level.</summary>
    public const string Matchbox_LevelComplete = "Matchbox_LevelComplete";

    /// <summary>Whether CacheAds has run; an ad shown before that would have had to load first.</summary>
    private static bool _adsCached;

    /// <summary>Loads the ads ahead of showing them.</summary>
    public static void CacheAds()
    {
        _adsCached = true;
        Debug.Log("Chartboost: ads cached");
    }

    /// <summary>Shows the ad for that location; onClosed runs when the player has closed it.</summary>
    public static void ShowAd(string location, Action onClosed)
    {
        Debug.Log("Chartboost: ad shown at " + location + (_adsCached ? string.Empty : " (not cached)"));
        onClosed();
    }
}
