/*
 * Builds a tinted tk2d sprite from a texture resource and turns two quick taps on it into a hints
 * request. Awake publishes the component as the shared Instance, so Instance logs an error and
 * returns null if it is read before Awake has run. createImage wraps each new sprite in a
 * MosaicObject and keeps it in partsList. Update raycasts from gameCam on each press and counts
 * hits on those parts' colliders.
 */
using UnityEngine;
using System.Collections.Generic;

public class MosaicScript : MonoBehaviour {

	private static MosaicScript instance;
	public Camera gameCam;

	/// <summary>
	/// Counts taps on a part within the last half second; setHitCountToZero resets it.
	/// </summary>
	private int hitCount;
	private List<MosaicObject> partsList = new List<MosaicObject>();
	private List<Vector3> posList = new List<Vector3>();

	public static MosaicScript Instance {
		get {
			if (instance == null) {
				Debug.LogError ("MosaicScript instance does not exist");
			}
			return instance;
		}
	}

	void Awake () {
		instance = this;
		this.gameObject.name = "Mosaic Object";
	}

	public void createImage (string texName) {
		Texture mosaicTex = Resources.Load (texName) as Texture;
		Rect mosaicRect = new Rect (0, 0, mosaicTex.width, mosaicTex.height);
		Vector2 mosaicVec = new Vector2 (mosaicRect.width / 2, mosaicRect.height / 2);
		tk2dSpriteCollectionSize size = tk2dSpriteCollectionSize.PixelsPerMeter (13);
		// The pivot is the texture centre, and at 13 pixels per meter a 260-pixel-wide texture
		// spans 20 units.
		GameObject mosaic = tk2dSprite.CreateFromTexture (mosaicTex, size, mosaicRect, mosaicVec);

		Vector3 mosaicPos = new Vector3 (0, 5, -4);
		// The collider is what lets the raycast in Update hit the sprite.
		mosaic.AddComponent<BoxCollider> ();
		mosaic.transform.localPosition = mosaicPos;

		MosaicObject mosObj = new MosaicObject ();
		mosObj.sprite = mosaic.GetComponent<tk2dSprite> ();
		mosObj.setTransform ();
		partsList.Add (mosObj);

		// Random.Range with int bounds excludes the upper bound, so this yields 1 to 4.
		int randomBGNumber = Random.Range (1, 5);
		switch (randomBGNumber) {
		case 1:
			mosaic.GetComponent<tk2dSprite>().color = convertColor (230, 12, 76);
			break;
		case 2:
			mosaic.GetComponent<tk2dSprite>().color = convertColor (63, 163, 255);
			break;
		case 3:
			mosaic.GetComponent<tk2dSprite>().color = convertColor (212, 255, 63);
			break;
		case 4:
			mosaic.GetComponent<tk2dSprite>().color = convertColor (250, 106, 35);
			break;
		}
	}

	private Color convertColor (int r, int g, int b) {
		return new Color (r / 255f, g / 255f, b / 255f);
	}

	private void randomizeParts () {
		int firstPiece = 0;
		int secondPiece = 0;
		// Each pass swaps the positions of two distinct parts that have not been swapped yet. If
		// either one was already used, i is decremented so the pass repeats, and four passes end
		// up moving eight parts.
		for (int i = 0; i < 4; i++) {
			do {
				firstPiece = Random.Range (0, partsList.Count);
				secondPiece = Random.Range (0, partsList.Count);
			} while (firstPiece == secondPiece);
			MosaicObject piece1 = partsList[firstPiece];
			MosaicObject piece2 = partsList[secondPiece];
			if (piece1.isRandomized == false && piece2.isRandomized == false) {
				piece1.randomPos = piece2.defPos;
				piece1.sprite.transform.localPosition = piece2.defPos;

				piece2.randomPos = piece1.defPos;
				piece2.sprite.transform.localPosition = piece1.defPos;

				piece1.isRandomized = true;
				piece2.isRandomized = true;
			} else {
				i--;
			}
		}
	}

	void Start () {
	
	}

	public void setDefaultPos () {
		foreach (MosaicObject tmpObject in partsList) {
			tmpObject.sprite.transform.localPosition = tmpObject.defPos;
		}
	}

	void Update () {
		if (Input.GetButtonDown ("Fire1")) {
			Ray ray = gameCam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit ();
			if (Physics.Raycast(ray, out hit) && !MainGameScript.Instance.hintsObject.activeSelf
			    && !MainGameScript.Instance.shopObject.activeSelf) {
				foreach (MosaicObject tmpObject in partsList) {
					if (tmpObject.ColliderTransform == hit.transform) {
						hitCount++;
						// Each hit schedules a reset half a second later, so the second tap must
						// land before the first reset fires for the count to reach two.
						Invoke ("setHitCountToZero", 0.5f);
						if (hitCount == 2) {
							MainGameScript.Instance.showHints ();
							hitCount = 0;
						}
					}
				}
			}
		}
	}

	void setHitCountToZero () {
		hitCount = 0;
	}
}
