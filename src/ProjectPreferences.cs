/*
 * Keeps one object alive across scene loads, exposes its isAmazon flag through a static accessor,
 * logs out of Facebook on start and can load the main menu scene.
 */
using UnityEngine;

public class ProjectPreferences : MonoBehaviour {
	private static ProjectPreferences instance;
	public bool isAmazon;
	public static ProjectPreferences Instance {
		get {
			// The instance is only set in Awake, so reading it before any Awake has run logs an
			// error and returns null.
			if (instance == null) {
				Debug.LogError ("PrjectPreferences instance does not exist");
			}
			return instance;
		}
	}

	void Awake () {
		instance = this;
		DontDestroyOnLoad (this);

	}
	// Use this for initialization
	void Start () {
		FacebookAndroid.logout ();
	}
	public void loadMainMenu(){
		Application.LoadLevel("MainMenuScene");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
