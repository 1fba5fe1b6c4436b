// Stand-in for the Chartboost, Unity Ads and Heyzap ad SDKs: each call is logged; a Heyzap rewarded video is ready after a fetch.
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        internal static bool cached;

        public static void cacheInterstitial(CBLocation location)
        {
            cached = true;
            Engine.Log("[ad] Chartboost interstitial cached");
        }

        public static void showInterstitial(CBLocation location) => Engine.Log(cached ? "[ad] Chartboost interstitial shown" : "[ad] Chartboost interstitial not cached");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool ready;

        /// <summary>
        /// Initialize makes IsReady true at once in this stub, whereas the Unity Ads SDK reports
        /// ready only after its ads have loaded.
        /// </summary>
        public static void Initialize(string gameId)
        {
            ready = true;
            Engine.Log("[ad] Unity Ads initialized");
        }

        public static bool IsReady() => ready;
        public static void Show() => Engine.Log("[ad] Unity Ads shown");
    }
}

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;
    public static void start(string publisherId, int options) => Engine.Log("[ad] Heyzap started");
}

public static class HZInterstitialAd
{
    public static void show(string tag) => Engine.Log("[ad] Heyzap interstitial shown");
}

public static class HZIncentivizedAd
{
    public delegate void AdDisplayListener(string state, string tag);
    static AdDisplayListener listener;
    static bool available;

    internal static void Reset()
    {
        listener = null;
        available = false;
    }

    public static void setDisplayListener(AdDisplayListener displayListener) => listener = displayListener;
    public static bool isAvailable(string tag) => available;

    public static void fetch(string tag)
    {
        available = true;
        Engine.Log("[ad] Heyzap video fetched");
    }

    // The video plays and is watched to the end: the listener hears of it in a later frame.
    public static void show(string tag)
    {
        if (!available) return;
        available = false;
        Engine.Log("[ad] Heyzap video shown");
        Engine.Later(() =>
        {
            listener?.Invoke("show", tag);
            listener?.Invoke("incentivized_result_complete", tag);
        });
    }
}
