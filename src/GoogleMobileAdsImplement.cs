/*
 * Routes ad requests from the game to several ad networks (AdMob banner and interstitial,
 * Chartboost, Heyzap and Unity Ads) through one object that survives scene loads. Awake uses a
 * static flag so that only the first instance lives and any later copy destroys itself. Unless the
 * "AddsBought" preference equals 1, Start requests an AdMob interstitial, schedules banner
 * creation, caches a Chartboost interstitial and initializes Unity Ads. Other objects then call
 * the Show methods, for example by SendMessage. Both AdMob show methods check the purchase flag
 * again, and closing an interstitial starts loading the next one.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;
using System;

public class GoogleMobileAdsImplement : MonoBehaviour
{
		private BannerView bannerView;

		private GoogleMobileAds.Api.InterstitialAd interstitial;

		 /// <summary>
		 /// Static, so the flag is shared by every instance: the first instance to wake sets it,
		 /// and any later copy, such as one in a reloaded scene, destroys itself in Awake.
		 /// </summary>
		 private static bool objCreated = false;

		private GoogleAnalyticsV3 googleAnalytics;
		/// <summary>
		/// Hex colour string sent as the "color_bg" extra in every request that createAdRequest
		/// builds.
		/// </summary>
		public string adBackgroundColor = "9B30FF";

		private void Awake ()
		{
				if (!objCreated) {
						DontDestroyOnLoad (gameObject);
						objCreated = true;

				} else {
						Destroy (gameObject);
				}
		}

		void Start ()
		{
				// A stored 1 means ads were bought; the default of 0 keeps ads on. Returning here
				// leaves interstitial and bannerView unset, so the show methods check the same
				// flag before they use them.
				if (PlayerPrefs.GetInt ("AddsBought", 0) == 1) {
			
						print ("Admob- start returning: ads bought");
						return;
				}


				RequestInterstitial ();
		
	
		// Banner setup is delayed by 1.2 seconds through Invoke, which finds the method by name,
		// so the string must match InitBannerForSingleObj exactly.
		Invoke ("InitBannerForSingleObj", 1.2f);
		
		googleAnalytics = FindObjectOfType(typeof(GoogleAnalyticsV3)) as GoogleAnalyticsV3;
		
		// Cache an Interstitial
		Chartboost.cacheInterstitial (CBLocation.Default);



		 Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
}

private void InitBannerForSingleObj ()
{

		// The flag is checked again because its value can change between Start and this delayed
		// call.
		if (PlayerPrefs.GetInt ("AddsBought", 0) == 1) {
	
				print ("Admob- start returning: ads bought");
				return;
		}

				RequestBanner ();
				
		// RequestBanner only starts the load, and ShowBanner runs one second later whether or not
		// AdLoaded has fired.
		Invoke ("ShowBanner", 1f);

}
public void ShowHeyzap ()
{
		HZInterstitialAd.show ("default");
}
/// <summary>
/// Requests a cache and then a show at the default Chartboost location, in that order; this method
/// does not read the AddsBought flag.
/// </summary>
public void ShowChartBoost ()
{

		// Cache an Interstitial
		Chartboost.cacheInterstitial (CBLocation.Default);
		
		// Interstitial
		Chartboost.showInterstitial (CBLocation.Default);

}
public void ShowInterstitial ()
		{
				if (PlayerPrefs.GetInt ("AddsBought", 0) == 1) {
			
						print ("Admob- start returning: ads bought");
						return;
				}

				// When no ad is loaded, nothing is shown on this call; a new load starts instead
				// so that a later call can succeed.
				if (interstitial.IsLoaded ()) {
			print ("Admob- Showing Interstitial Ad");
						interstitial.Show ();
				} else {
			print ("Admob- Interstitial is not ready yet.");
					interstitial.LoadAd (createAdRequest ());
				}
		}

		public void ShowBanner ()
		{
		print ("Admob- Showing Banner Ad");

				if (PlayerPrefs.GetInt ("AddsBought", 0) == 1) {
			
						print ("Admob- start returning: ads bought");
						return;
				}
			
				// Depends on RequestBanner having set bannerView; InitBannerForSingleObj keeps
				// that order by invoking ShowBanner after RequestBanner.
				bannerView.Show ();
		}

		public void HideBanner ()
		{
		
		print ("Admob- Hide Banner Ad");
		
				// The null check covers a banner that was never created, for example when ads were
				// bought or before the delayed setup has run.
				if (bannerView != null) {
						bannerView.Hide ();
				}
		}

		
	
		
			public void ShowUnity ()
		{
				// Shows a Unity Ads ad only when one is ready, otherwise it does nothing;
				// UIController reaches this through SendMessage("ShowUnity").
				if (Advertisement.IsReady()) {
						Advertisement.Show ();
				}
		}

		void AwardedPanelShow ()
		{
		}

		void OnGUI ()
		{
		}

		private void RequestBanner ()
		{
				string adUnitId;
		adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

				// A smart banner fixed to the bottom of the screen; each call builds a new
				// BannerView and replaces the field.
				bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
				// Register for ad events.
				bannerView.AdLoaded += HandleAdLoaded;
				bannerView.AdFailedToLoad += HandleAdFailedToLoad;
				bannerView.AdOpened += HandleAdOpened;
				bannerView.AdClosing += HandleAdClosing;
				bannerView.AdClosed += HandleAdClosed;
				bannerView.AdLeftApplication += HandleAdLeftApplication;
				// Load a banner ad.
				bannerView.LoadAd (createAdRequest ());
		}

		private void RequestInterstitial ()
		{
				string adUnitId;
		adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
				// Create an interstitial.
				interstitial = new GoogleMobileAds.Api.InterstitialAd (adUnitId);
				// Register for ad events.
				interstitial.AdLoaded += HandleInterstitialLoaded;
				interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
				interstitial.AdOpened += HandleInterstitialOpened;
				interstitial.AdClosing += HandleInterstitialClosing;
				interstitial.AdClosed += HandleInterstitialClosed;
				interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
				// Load an interstitial ad.
				interstitial.LoadAd (createAdRequest ());
		}

		// Returns an ad request with custom ad targeting.
		private AdRequest createAdRequest ()
		{
				// Banner and interstitial loads all use this same request, so the test devices,
				// keyword and targeting set here apply to both.
				return new AdRequest.Builder ()
						.AddTestDevice ("SIMULATOR")
						.AddTestDevice ("0123456789ABCDEF0123456789ABCDEF")
						.AddKeyword ("game")
						.SetGender (Gender.Male)
						.SetBirthday (new DateTime (1985, 1, 1))
						.TagForChildDirectedTreatment (false)
						.AddExtra ("color_bg", adBackgroundColor)
						.Build ();
		}


		#region Banner callback handlers

		/// <summary>
		/// Every banner handler only logs, and none of them changes state.
		/// </summary>
		public void HandleAdLoaded (object sender, EventArgs args)
		{
		print ("Admob- HandleAdLoaded event received.");
		}

		public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
		{

		print ("Admob- HandleFailedToReceiveAd event received with message: " + args.Message);

		}

		public void HandleAdOpened (object sender, EventArgs args)
		{
				print ("Admob- HandleAdOpened event received");
		}

		void HandleAdClosing (object sender, EventArgs args)
		{
				print ("Admob- HandleAdClosing event received");
		}

		public void HandleAdClosed (object sender, EventArgs args)
		{
				print ("Admob- HandleAdClosed event received");
		}

		public void HandleAdLeftApplication (object sender, EventArgs args)
		{
				print ("Admob- HandleAdLeftApplication event received");
		}

		#endregion

		#region Interstitial callback handlers

		/// <summary>
		/// The interstitial handlers only log, except HandleInterstitialClosed, which starts a
		/// reload.
		/// </summary>
		public void HandleInterstitialLoaded (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialLoaded event received.");
		}

		public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
		{
				print ("Admob- HandleInterstitialFailedToLoad event received with message: " + args.Message);
		}

		public void HandleInterstitialOpened (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialOpened event received");
		}

		void HandleInterstitialClosing (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialClosing event received");
		}

		public void HandleInterstitialClosed (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialClosed event received");
				// Reloads the same InterstitialAd object right after it closes, so IsLoaded can be
				// true the next time ShowInterstitial is called.
				interstitial.LoadAd (createAdRequest ());
		}

		public void HandleInterstitialLeftApplication (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialLeftApplication event received");
		}

		#endregion
}
