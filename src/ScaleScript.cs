/*
 * Widens the sprite on this object by 0.25 on its x scale once at start, unless the screen width
 * is exactly 309 pixels.
 */
using UnityEngine;

public class ScaleScript : MonoBehaviour {
	tk2dSprite spriteToScale;
	void Start () {
		spriteToScale = gameObject.GetComponent<tk2dSprite> ();
		Debug.Log ("Resolution is "+Screen.width+"x"+Screen.height);
		if ((Screen.width) != 309 ) {
			
			
			Vector3 spriteLocalScale = spriteToScale.transform.localScale;
			spriteLocalScale.x+=0.25f;
			spriteToScale.transform.localScale=spriteLocalScale;
			
		}
		
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
