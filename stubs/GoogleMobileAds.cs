// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): banners and interstitials that load when asked and log each call.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }
    public enum Gender { Male }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class AdRequest
    {
        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            /// <summary>
            /// Ignores its argument and returns the builder; the real builder adds the value to the
            /// request.
            /// </summary>
            public Builder AddTestDevice(string deviceId) => this;
            public Builder AddKeyword(string keyword) => this;
            public Builder SetGender(Gender gender) => this;
            public Builder SetBirthday(DateTime birthday) => this;
            public Builder TagForChildDirectedTreatment(bool tag) => this;
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => request;
        }
    }

    public abstract class Ad
    {
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        protected readonly string kind;
        protected bool loaded;

        protected Ad(string kind) { this.kind = kind; }

        /// <summary>
        /// Always loads at once and raises AdLoaded; the real load is asynchronous and can raise
        /// AdFailedToLoad.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Engine.Log("[ad] AdMob " + kind + " load");
            loaded = true;
            Engine.Safe(() => AdLoaded?.Invoke(this, EventArgs.Empty));
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner") { }
        public void Show() => Engine.Log("[ad] AdMob banner shown");
        public void Hide() => Engine.Log("[ad] AdMob banner hidden");
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base("interstitial") { }
        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Engine.Log("[ad] AdMob interstitial shown");
        }
    }
}
