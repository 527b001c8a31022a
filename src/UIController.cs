/*
 * Forwards clicks on the game screen's tk2d buttons to MainGameScript, the scene loader, FBManager
 * and AdColonyManager.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

	public tk2dUIItem backButton;
	public tk2dUIItem coinsButton;
	public tk2dUIItem hintsButton;
	public tk2dUIItem facebookButton;
	public tk2dUIItem resetButton;
	public tk2dUIItem nextButton;
	public tk2dUIItem freeCoins;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Handlers are added here and removed in OnDisable, so disabling and re-enabling the object
	/// does not subscribe them twice.
	/// </summary>
	void OnEnable()
	{
		backButton.OnClick += BackToMainMenu;
		coinsButton.OnClick += ShowShop;
		hintsButton.OnClick += ShowHints;
		freeCoins.OnClick += showAds;
		facebookButton.OnClick += FacebookClicked;
		resetButton.OnClick += resetButtonClicked;
		nextButton.OnClick += nextButtonClicked;
	}

	void OnDisable()
	{
		backButton.OnClick -= BackToMainMenu;
		coinsButton.OnClick -= ShowShop;
		hintsButton.OnClick -= ShowHints;
		freeCoins.OnClick -= showAds;
		facebookButton.OnClick -= FacebookClicked;
		resetButton.OnClick -= resetButtonClicked;
		nextButton.OnClick -= nextButtonClicked;
	}

	private void showAds () {
		// Both preference keys are written before the video is requested.
		PlayerPrefs.SetInt ("fcp", 1313);
		PlayerPrefs.SetInt ("revS", 1313);
		AdColonyManager.Instance.PlayAVideo ();
	}

	private void BackToMainMenu()
	{
		// Loading by name needs MainMenuScene in the build's scene list.
		Application.LoadLevel ("MainMenuScene");
	}

	private void ShowShop()
	{
		MainGameScript.Instance.showShop ();
	}

	private void ShowHints () {
		MainGameScript.Instance.showHints ();
	}

	private void FacebookClicked () {
		Debug.Log ("Facebook Pressed");
		FBManager.Instance.postToFacebookWall ();
	}

	private void resetButtonClicked () {
		MainGameScript.Instance.resetButtonPositions ();
	}

	private void nextButtonClicked () {
		MainGameScript.Instance.goNextLevel ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
