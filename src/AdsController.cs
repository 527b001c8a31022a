/*
 * Persists across scenes and, each time the app resumes, has AdsGol show an ad unless the revS
 * preference asks to skip one.
 */
using UnityEngine;

public class AdsController : MonoBehaviour {


	static AdsController instance;

	public static AdsController Instance {
		get {

			if (instance == null) {
				Debug.LogError ("AdsController instance does not exist");

			}

			return instance;
		}
	}



	void Awake ()
	{
		instance = this;
		DontDestroyOnLoad (this);

	}






	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	public void showAds() {
		AdsGol.instance.showAd ();
	}


	void OnApplicationPause(bool paused)
	{
		if (!paused)
		{
			// A revS value of 1313 skips this one ad and is replaced by 2121, so later resumes
			// show ads again.
			if (PlayerPrefs.GetInt ("revS") != 1313) {
				showAds ();
			}else{
				
				PlayerPrefs.SetInt ("revS",2121);
			}
		}
	}
}
