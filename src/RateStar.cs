/*
 * Switches its sprite between a full and an empty star; the creating dialog assigns the index.
 */
using UnityEngine;

public class RateStar : MonoBehaviour {
	public tk2dSprite starSprite;
	public int index{ get; set;}

	void Start () {
	
	}
	public void setFullStar() {
		starSprite.SetSprite ("starFull");
	}
	public void setEmptyStar() {
		starSprite.SetSprite ("starEmpty");
	}

}
