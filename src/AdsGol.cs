/*
 * Sets up the Appodeal, AdMob and Chartboost ad networks at start and exposes methods that show
 * their ads, with Google or Amazon IDs chosen from Inspector fields. Awake publishes the component
 * as the shared instance. Start copies the chosen store's fields into the underscore fields before
 * configuring the networks, because the AdMob and Chartboost setup read those copies. AdMob loads
 * a new interstitial after each close or failed load, and Chartboost re-caches after each show.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsGol : MonoBehaviour {
	public bool isAmazon;
	public int delayForShowVideoAd;
	public string adColonyIdGoogle;
	public string adColonyZoneGoogle;

	public string adMobIdGoogle;

	public string appODealIdGoogle;

	public string chartBoostIdGoogle;
	public string chartBoostKeyGoogle;

	public string flurryIdGoogle;

	public string adColonyIdAmazon;
	public string adColonyZoneAmazon;

	public string adMobIdAmazon;

	public string appODealIdAmazon;

	public string chartBoostIdAmazon;
	public string chartBoostKeyAmazon;

	public string fluryyIdAmazon;


	string _marketName;
	string _adColonyId;
	string _adColonyZoneId;
	string _adMobId;
	string _appODealId;
	string _chartBoostId;
	string _chartBoostKey;
	string _flurryId;

	private InterstitialAd admobInterstitial;

	private static AdsGol _instance;

	/// <summary>
	/// Returns null until Awake has run, and logs nothing in that case.
	/// </summary>
	public static AdsGol instance {
		get{ 
		
			return _instance;
		}
	}

	void Awake() {
		_instance = this;
		DontDestroyOnLoad (this);
	}
	void OnEnable(){
		// Handlers are attached on enable and removed on disable, so Chartboost callbacks reach
		// this component only while it is enabled.
		Chartboost.CBManager.didCloseInterstitialEvent	+= chartBoostCloseInterstitialHandle;
		Chartboost.CBManager.didShowInterstitialEvent += chartBoostShowInterstitialHandle;
	}

	void OnDisable() {

		Chartboost.CBManager.didCloseInterstitialEvent -= chartBoostCloseInterstitialHandle;
		Chartboost.CBManager.didShowInterstitialEvent -= chartBoostShowInterstitialHandle;
	}


	void Start () {

		// isAmazon is read only here in this class, so changing it after Start does not change the
		// IDs in use.
		if (!isAmazon) {
			_marketName = "google";
			_adColonyId =adColonyIdGoogle;
			_adColonyZoneId = adColonyZoneGoogle;
			_adMobId = adMobIdGoogle;
			_appODealId = appODealIdGoogle;
			_chartBoostId = chartBoostIdGoogle;
			_chartBoostKey = chartBoostKeyGoogle;
			_flurryId = flurryIdGoogle;
		} else {
			_marketName = "amazon";
			_adColonyId = adColonyIdAmazon;
			_adColonyZoneId = adColonyZoneAmazon;
			_adMobId = adMobIdAmazon;
			_appODealId = appODealIdAmazon;
			_chartBoostId = chartBoostIdAmazon;
			_chartBoostKey = chartBoostKeyAmazon;
			_flurryId = fluryyIdAmazon;

		}

		configAppOdeal ();
		configAdMob ();
		configChartboost ();
	}

	public void showAdWithDelay() {
		// Invoke finds showAd by name, so renaming that method breaks this call.
		Invoke ("showAd", 4.0f);
	}

	public void showAd() {
			showAppodeal ();
	}

	void startFlurry() {
	}

	public void showLeadBoltAd() {

		AdController.initAdWithSectionId ("YOUR_LEADBOLT_SECTION_ID", AdController.TYPE_DISPLAY);
		AdController.loadAd ();
	}

	void configAppOdeal() {


		string appKey = "YOUR_APPODEAL_APP_KEY";
			AppodealAds.Unity.Api.Appodeal.disableLocationPermissionCheck ();
			// Both formats are requested in one bitmask so that showAppodeal can pick either
			// later.
			AppodealAds.Unity.Api.Appodeal.initialize (appKey, AppodealAds.Unity.Api.Appodeal.INTERSTITIAL | AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO);
		

	}

	void showAppodeal() {
		// The integer Random.Range excludes 100, so values 71 to 99 (29 of 100) try a rewarded
		// video, falling back to an interstitial if none is loaded.
		if (Random.Range (0, 100) > 70) {
			if (AppodealAds.Unity.Api.Appodeal.isLoaded (AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO)) {
				AppodealAds.Unity.Api.Appodeal.show (AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO);
			}else {
				AppodealAds.Unity.Api.Appodeal.show (AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
			}
		} else {
			AppodealAds.Unity.Api.Appodeal.show (AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);
		}


	}


	//	AdMob


	void configAdMob() {
	
			admobInterstitial = new InterstitialAd (_adMobId);

			requestAdMobInterstitial ();
		
	}

	void requestAdMobInterstitial() {

		AdRequest request = new AdRequest.Builder().Build();

		// Removing before adding keeps one subscription per event, since this method runs again
		// after every close or failed load.
		admobInterstitial.AdLoaded -= HandleInterstitialLoaded;
		admobInterstitial.AdOpened -= HandleInterstitialOpened;
		admobInterstitial.AdFailedToLoad -= HandleInterstitialFailedToLoad;
		admobInterstitial.AdClosed -= HandleInterstitialClosed;

		admobInterstitial.AdLoaded += HandleInterstitialLoaded;
		admobInterstitial.AdOpened += HandleInterstitialOpened;
		admobInterstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		admobInterstitial.AdClosed += HandleInterstitialClosed;

		admobInterstitial.LoadAd (request);
	}

	public void HandleInterstitialLoaded(object sender, System.EventArgs args) {

		Debug.Log ("Ad loaded");
	}

	public void HandleInterstitialOpened(object sender,  System.EventArgs args) {

		Debug.Log ("LOAD NEW ADD");
	}

	public void HandleInterstitialFailedToLoad(object sender, System.EventArgs args) {

		Debug.Log ("FAILED TO LOAD AD");
		// A new request is made so an ad may be ready for the next showAdMobInterstitial call.
		requestAdMobInterstitial ();

	}

	public void HandleInterstitialClosed(object sender, System.EventArgs args) {

		Debug.Log ("AD CLOSED");
		requestAdMobInterstitial();

	}

	public void showAdMobInterstitial() {
		// If nothing has loaded, nothing is shown and no new request is started here.
		if (admobInterstitial.IsLoaded ()) {
			admobInterstitial.Show ();
		} else {
			Debug.Log ("admob not loaded");
		}
	}

//	Chartboost

	void configChartboost() {
		Chartboost.CBBinding.init(_chartBoostId,_chartBoostKey);

		cacheChartboostInterstitial ();
	
	}

	void chartBoostCloseInterstitialHandle(string obj) {
		Debug.Log ("closed chartboost");
	}

	void chartBoostShowInterstitialHandle(string obj) {
		Debug.Log ("show chartboost");
		cacheChartboostInterstitial ();
	}

	void cacheChartboostInterstitial() {
		// The same null location is used for caching, checking and showing, so all these calls
		// refer to one cached ad.
		Chartboost.CBBinding.cacheInterstitial (null);
	}

	public void showChartboostInterstitial(){
		if (Chartboost.CBBinding.hasCachedInterstitial (null)) {
			Chartboost.CBBinding.showInterstitial (null);

		} else {
			Debug.Log ("Chartboost interstitial not available");
		}

		// Re-caches after every attempt, whether or not an ad was shown.
		cacheChartboostInterstitial ();
	}

	public bool isChartboostAvailable(){
		// Starts caching when nothing is cached, but the check below may still be false if caching
		// has not finished.
		if(!Chartboost.CBBinding.hasCachedInterstitial (null)) {
			cacheChartboostInterstitial ();
		}
		return Chartboost.CBBinding.hasCachedInterstitial (null);
	}
	public bool isAdcolonyAvailable() {

		// Uses the zone ID copied in Start.
		return AdColony.IsVideoAvailable (_adColonyZoneId);
	}

		
}
