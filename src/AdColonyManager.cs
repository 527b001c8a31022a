using UnityEngine;

/// <summary>
/// Keeps one scene-surviving instance and grants coins when a video finishes with the fcp flag set.
/// </summary>
public class AdColonyManager : MonoBehaviour {

	static AdColonyManager instance;

	string appId = string.Empty;

	string zoneId = string.Empty;


	/// <summary>
	/// Logs an error but still returns null when no instance has woken yet.
	/// </summary>
	public static AdColonyManager Instance {
		get {

			if (instance == null) {
				Debug.LogError ("AdColonyManager Instance does not exist");

			}

			return instance;
		}
	}



	void Awake ()
	{
		// The last instance to wake replaces any earlier one.
		instance = this;
		DontDestroyOnLoad (this);

	}

	public void init() {
		AdColony.OnVideoFinished = OnVideoFinished;

		if (!ProjectPreferences.Instance.isAmazon) {
			//for play store
			Debug.Log ("CONFIGURE ADCOLONY FOR GOOGLE");
			appId = "YOUR_ADCOLONY_APP_ID_GOOGLE";
			zoneId = "YOUR_ADCOLONY_ZONE_ID_GOOGLE";
			 AdColony.Configure (
				"version:1.0.4,store:google", // Arbitrary app version and specific store
			appId, // ADC App ID from adcolony.com
			new string[] { zoneId } // List of Zones IDs from adcolony.com
			);
		} else {
			//for amazon Store
			Debug.Log ("CONFIGURE ADCOLONY FOR AMAZON");
			appId = "YOUR_ADCOLONY_APP_ID_AMAZON";
			zoneId = "YOUR_ADCOLONY_ZONE_ID_AMAZON";
			AdColony.Configure (
				"version:1.0.2,store:amazon", // Arbitrary app version and specific store
			appId, // ADC App ID from adcolony.com
			new string[] { zoneId } // List of Zones IDs from adcolony.com
			);
		}
	}

	public void PlayAVideo() {
		if(AdColony.IsVideoAvailable(zoneId)) {
			Debug.Log ("Play AdColony Video");
			AdColony.ShowVideoAd (zoneId);
		} else {
			Debug.Log ("Video Not Available");
		}
	}
	public bool checkAvailable() {

		return AdColony.IsVideoAvailable (zoneId);

	}

	void OnVideoFinished(){
		Debug.Log ("On Video Finished");

		// Grants only while fcp is 1313, then sets it to 2121, so a second finish event grants
		// nothing until fcp is set to 1313 again.
		if (PlayerPrefs.GetInt ("fcp") == 1313) {
			PlayerPrefs.SetInt ("fcp", 2121);
			EtceteraAndroid.showToast ("You Have Earned 10 coins", false);
			ReadDataXml.Instance.saveCoinsCount (ReadDataXml.Instance.getCoinsCount () + 10);
		}


	}



	// Use this for initialization
	void Start () {
		init ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
