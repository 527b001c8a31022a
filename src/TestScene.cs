/*
 * Draws five full-width test buttons stacked down the screen, each triggering one ad path through
 * AdsGol or AdColonyManager when tapped.
 */
using UnityEngine;

public class TestScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI () {

		// The font size and button rects are recomputed on every OnGUI call as fractions of screen
		// size, so the layout follows resolution changes.
		GUI.skin.button.fontSize =(int)(0.05f * Screen.height);

		// Each button is 10% of screen height and starts 12.5% below the one before, beginning at
		// 17.5%, which leaves a 2.5% gap.
		var rect0 = new Rect (0.1f * Screen.width, 0.175f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
		if(GUI.Button(rect0,"Show ChartBoost")) {
		AdsGol.instance.showChartboostInterstitial ();

		}

		var rect1 = new Rect (0.1f * Screen.width, 0.3f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
		if(GUI.Button(rect1,"Show adMob")) {
			AdsGol.instance.showAdMobInterstitial ();
		}

		var rect2 = new Rect (0.1f * Screen.width, 0.425f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
		if(GUI.Button(rect2,"Show AdColony")) {
			AdColonyManager.Instance.PlayAVideo ();
		}

		var rect3 = new Rect (0.1f * Screen.width, 0.55f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
		if(GUI.Button(rect3,"Show LeadBolt")) {
			AdsGol.instance.showLeadBoltAd ();
		}
		var rect4 = new Rect (0.1f * Screen.width, 0.675f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
		if(GUI.Button(rect4,"Show ADS")) {
			AdsGol.instance.showAd ();
		}

	}
}
