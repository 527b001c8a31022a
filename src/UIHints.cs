/*
 * Routes the hint panel's buttons to the game controller. The close button only hides the panel,
 * while each hint button first hides it and then calls the matching hint action on the same shared
 * instance.
 */
using UnityEngine;

public class UIHints : MonoBehaviour {
	public tk2dUIItem closeButton;
	public tk2dUIItem showLetter;
	public tk2dUIItem removeLetters;
	public tk2dUIItem showAnswer;

	/// <summary>
	/// Handlers are added on enable and removed on disable in matching pairs, so toggling the panel
	/// does not stack duplicate subscriptions.
	/// </summary>
	void OnEnable (){
		closeButton.OnClick += HideHints;
		showLetter.OnClick += ShowLetter;
		removeLetters.OnClick += RemoveLetters;
		showAnswer.OnClick += ShowAnswer;
	}



	void OnDisable(){
		closeButton.OnClick -= HideHints;
		showLetter.OnClick -= ShowLetter;
		removeLetters.OnClick -= RemoveLetters;
		showAnswer.OnClick -= ShowAnswer;
	}
	void HideHints(){
		MainGameScript.Instance.hideHints ();
	}
	void ShowLetter(){
		MainGameScript.Instance.hideHints ();
		MainGameScript.Instance.ShowLetter ();
	}
	void RemoveLetters(){
		MainGameScript.Instance.hideHints ();
		MainGameScript.Instance.RemoveLetters ();
	}
	void ShowAnswer(){
		MainGameScript.Instance.hideHints ();
		MainGameScript.Instance.ShowAnswer ();
	}
	void MoreMoves(){
		MainGameScript.Instance.hideHints ();
		MainGameScript.Instance.AddMoreMoves ();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
