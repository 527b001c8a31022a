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
		// The scene's name, letter case included, as MainGameScript.goNextLevel loads it.
		Application.LoadLevel ("GamePlayScene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
