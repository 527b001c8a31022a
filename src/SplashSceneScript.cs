using UnityEngine;

public class SplashSceneScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Switches to the main menu as soon as the splash scene starts, with no delay.
		Application.LoadLevel ("MainMenuScene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
