/*
 * Each tile caches its child sprite and starting local position, starts empty, and registers
 * itself with MainGameScript.
 */
using UnityEngine;

public class TilesScript : MonoBehaviour {

	public bool isEmpty;
	public tk2dSprite tileSprite;
	public Vector3 defaultPosition;

	void Start () {
		tileSprite = this.GetComponentInChildren<tk2dSprite> ();
		defaultPosition = this.transform.localPosition;
		isEmpty = true;
		MainGameScript.Instance.RegisterTile (this);
	}

	public static void testF () {

	}
	void Update () {
	
	}
}
