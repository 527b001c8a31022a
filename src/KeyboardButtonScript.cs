/*
 * Represents one letter button: it holds its letter and state flags, and moves between its resting
 * place and a scaled spot on an answer tile. Start clears the flags, records the resting local
 * position and registers the button with MainGameScript, so that call order depends on Start
 * having run.
 */
using UnityEngine;
using tk2dRuntime.TileMap;

public class KeyboardButtonScript : MonoBehaviour
{
	public tk2dSprite button;

	public bool isCharacter;

	public bool isRandomChar;

	public bool isOnTile;

	public int indexOfTile;

	public int indexOfAnswerCharacter;

	public bool isDeleted;

	public bool isHinted;

	private Vector3 defaultPosition;

	public tk2dTextMesh buttonText;

	private Transform colliderTransform;

	public Transform ColliderTransform
	{
		get
		{
			return colliderTransform;
		}
	}

	private void Start()
	{
		isOnTile = false;
		isCharacter = false;
		isDeleted = false;
		isHinted = false;
		// -1 marks that the button is assigned to no tile and no answer character.
		indexOfTile = -1;
		indexOfAnswerCharacter = -1;
		button = GetComponent<tk2dSprite>();
		defaultPosition = button.transform.localPosition;
		colliderTransform = button.transform;
		MainGameScript.Instance.RegisterButton(this);
	}

	public void setCharacter(string str)
	{
		// Commit makes tk2d rebuild the text mesh so the new letter shows at once.
		buttonText = button.GetComponentInChildren<tk2dTextMesh>();
		buttonText.text = str;
		buttonText.Commit();
	}

	public string getCharacter()
	{
		buttonText = button.GetComponentInChildren<tk2dTextMesh>();
		return buttonText.text;
	}

	public void setScale(float sf)
	{
		Vector3 localScale = button.transform.localScale;
		// Only x and y change; z keeps its current value.
		localScale.x = sf;
		localScale.y = sf;
		button.transform.localScale = localScale;
	}

	public void setPosition(Vector3 pos)
	{
		button.transform.position = pos;
		// Placed on a tile, the button takes the shared tile scale from MainGameScript.
		setScale(MainGameScript.Instance.scaleForTiles);
	}

	public void setDefaultPosition()
	{
		// Back at rest the button returns to full size.
		button.transform.localPosition = defaultPosition;
		setScale(1f);
	}

	private void Update()
	{
	}
}
