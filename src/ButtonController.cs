using UnityEngine;

public class ButtonController : MonoBehaviour {
	public tk2dUIItem playButton;
	void Start () {
	
	}
	
	void OnEnable() {
		playButton.OnClick += StartGame;
	}

	void OnDisable(){
		playButton.OnClick -= StartGame;
	}


	void StartGame(){
		// The scene name must match the build settings entry exactly, including its letter case.
		Application.LoadLevel ("GamePLayScene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
