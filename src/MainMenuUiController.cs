/*
 * Runs the main menu. It starts music, analytics, the banner and rewarded-video checks. Each
 * button goes through waitforSound, so the click plays before a scene load, popup or store page.
 * The Settings and QuitUI popups are instantiated from Resources as children of this object, and
 * Escape closes or opens them. A completed rewarded video credits 300 coins through the Shop
 * singleton.
 */
using UnityEngine;
using System.Collections;

public class MainMenuUiController : MonoBehaviour
{
	public GameObject adssObj;
	public AudioClip clickClip;

	public GameObject watchvideoBtn;
	public GameObject  AwradedPanel;
	/// GoogleAnalytics
	GoogleAnalyticsV3 googleAnalytics;

	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	
	/// <summary>
	/// Product id 0 records the ad-removal purchase as "AddsBought" = 1 in PlayerPrefs and removes
	/// the ads object; other ids are ignored.
	/// </summary>
	void PurchaseSuccesCb(int id) {
		if (id == 0) {
						PlayerPrefs.SetInt ("AddsBought", 1);
			if (adssObj != null)
					Destroy (adssObj);
				}
	}

	void Start ()
	{
		// Home in BaseUI loads this scene without touching timeScale, so normal time is restored
		// here.
		Time.timeScale = 1;

		if (Constants.isMusicOn ())
			audio.Play ();
		SetInitialPrefs ();
		// Google analytics
		googleAnalytics = FindObjectOfType<GoogleAnalyticsV3>();
		if (googleAnalytics != null) {
			googleAnalytics.StartSession();
			googleAnalytics.LogScreen("Night Party Bus Driver MainMenu");
		}
		// The banner request is delayed by 3.3 seconds. Video availability is checked at once and
		// then every 5 seconds.
		Invoke ("showBanner", 3.3f);


		// Starts the rewarded-ad library before the repeating availability check begins querying
		// it.
		HeyzapAds.start( "YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS );

		InvokeRepeating ("CheckVideoIsAvailable", 0, 5);
	}

	void SetInitialPrefs(){
		// Applies the saved purchase on every start, because the ads object comes back each time
		// the scene loads.
		int adsBoughtPref = PlayerPrefs.GetInt ("AddsBought", 0);
		if (adsBoughtPref == 1) {
						Destroy (adssObj);
				}
	}

	/// <summary>
	/// While a rewarded video is ready, the watch-video button takes clicks and shows its normal
	/// sprite. Otherwise its collider is off and it shows the pressed sprite.
	/// </summary>
	void CheckVideoIsAvailable ()
	{
		if (HZIncentivizedAd.isAvailable ("default")) {
			watchvideoBtn.GetComponent <BoxCollider> ().enabled = true;
			watchvideoBtn.transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = "main-screen-button";

		} else {
			watchvideoBtn.GetComponent <BoxCollider> ().enabled = false;
			watchvideoBtn.transform.FindChild ("Background").GetComponent<UISprite> ().spriteName = "press-main-screen-button";
		}
	}

	void showBanner(){
		GameObject admb = GameObject.FindGameObjectWithTag ("Admob");
		if (admb != null) {
			admb.SendMessage ("ShowBanner");
		}
	}

	public void Play(){
		StartCoroutine (waitforSound (0));
	}

	public void PlayFaderCompleteCB()
	{
		Application.LoadLevel("MissionSelection");
	}
	
	public void ratePressed(){
		StartCoroutine (waitforSound (2));
		
	}
	
	public void settingPressed(){
	
		StartCoroutine (waitforSound (1));
	}
	
	public void moreGamesPressed(){
		
		StartCoroutine (waitforSound (3));
		
	}

	public void WatchVideoPressed(){
		
		StartCoroutine (waitforSound (4));
		
	}
	
	public void CrossPressed(){

		if (Constants.isSoundOn ())
						audio.PlayOneShot (clickClip, 1);

		// The popup is parented here and reset to local origin and unit scale, so it matches the
		// menu's position and size.
		GameObject quitUi = Instantiate(Resources.Load("QuitUI")) as GameObject;
		quitUi.transform.parent = gameObject.transform;
		quitUi.transform.localPosition = new Vector3(0,0,0);
		quitUi.transform.localScale = new Vector3(1,1,1);

		GameObject admb = GameObject.FindGameObjectWithTag ("Admob");
		if (admb != null) {
			admb.SendMessage ("ShowUnity");
		}


	}

	public void buyAddsPressed(){

		if (Constants.isSoundOn ())
						audio.PlayOneShot (clickClip, 1);
		// Starts the ad-removal purchase on the object tagged "IAB".
		GameObject.FindWithTag ("IAB").GetComponent<OpenIABTest> ().purchaseRemoveAds ();
	}

	public void Game1Pressed(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.othergame1&hl=en");
	}
	
	public void Game2Pressed(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame2&hl=en");
	}
	
	public void Game3Pressed(){
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame3&hl=en");
	
	}
	
	/// <summary>
	/// Plays the click, waits 0.2 s, then acts on the id. 0 loads mission selection, 1 opens
	/// Settings, 2 opens the rating page, 3 the developer page, and 4 starts a rewarded video.
	/// </summary>
	IEnumerator waitforSound(int id){
		
		if (Constants.isSoundOn ())
			audio.PlayOneShot(clickClip, 1);
		yield return new WaitForSeconds (0.2f);
		switch (id) {
		case 0:
			Application.LoadLevel("MissionSelection");
			break;
			
		case 1:
			GameObject settings = Instantiate(Resources.Load("Settings")) as GameObject;
			settings.transform.parent = gameObject.transform;
			settings.transform.localPosition = new Vector3(0,0,0);
			settings.transform.localScale = new Vector3(1,1,1);
			break;
		case 2:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdriver");
			break;
		case 3:
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		case 4:
			WatchVedio();
			break;
		}
		
	}

	void EneablevedioPanel ()
	{
		AwradedPanel.SetActive (true);
		// Also cancels any other pending call, so the panel is raised only once.
		CancelInvoke ("EneablevedioPanel");
	}


	/// <summary>
	/// When a video is ready, the award panel is scheduled to open after 1 second. The listener
	/// hides the panel when the ad actually shows. After a completed view it reopens the panel,
	/// adds 300 coins and refreshes the vehicle selection total if that screen exists. Other states
	/// are only logged or ignored. A fetch is requested in either case.
	/// </summary>
	public void WatchVedio ()
	{
		if (HZIncentivizedAd.isAvailable ("default")) {
			Invoke ("EneablevedioPanel", 1.0f);
			HZIncentivizedAd.show ("default");

			if (googleAnalytics != null) {
				googleAnalytics.GetComponent<GoogleAnalyticsV3> ().LogScreen ("Watching Video");
			}
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {

				if (adState.Equals ("show")) {
					AwradedPanel.SetActive(false);
					Debug.Log("HeyzapAds show");
				}

				if (adState.Equals ("hide")) {
					Debug.Log(" HeyzapAds hide");
				}

				if (adState.Equals ("click")) {

				}

				if (adState.Equals ("failed")) {

				}

				if (adState.Equals ("available")) {

				}

				if (adState.Equals ("fetched_failed")) {
					Debug.Log("HeyzapAds fetched_failed");
				}
				if (adState.Equals ("incentivized_result_complete")) {
					AwradedPanel.SetActive(true);
					Singleton<Shop>.Instance.AddCoins(300);
					if (Singleton<Ref_Controller>.Instance.vehicleSelection_Ref != null)
						Singleton<Ref_Controller>.Instance.vehicleSelection_Ref.TotalCoinsUpdate();
					print ("successfully add coins");
					Debug.Log("HeyzapAds incentivized_result_complete");
				}
				if (adState.Equals ("incentivized_result_incomplete")) {
					//action canceled
				}

			};
			HZIncentivizedAd.setDisplayListener(listener);
		} 

		HZIncentivizedAd.fetch ("");
	}

	/// <summary>
	/// Escape closes an open QuitUI or Settings popup, or opens the quit popup when neither exists.
	/// Destroy is deferred, so the QuitUI just closed still blocks the second check in the same
	/// frame.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown (KeyCode.Escape)&&GameObject.FindGameObjectWithTag ("QuitUI")!=null){
			Destroy(GameObject.FindGameObjectWithTag ("QuitUI"));
		}
		
		if(Input.GetKeyDown (KeyCode.Escape)&&GameObject.FindGameObjectWithTag ("QuitUI")==null && GameObject.FindGameObjectWithTag ("Settings") == null ){
			CrossPressed();
		}

		if(Input.GetKeyDown (KeyCode.Escape)&&GameObject.FindGameObjectWithTag ("Settings")!=null){
			Destroy(GameObject.FindGameObjectWithTag ("Settings"));
		}

	}
}
