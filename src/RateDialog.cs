/*
 * Builds a row of five rating stars as children of this object. A click fills every star up to the
 * one clicked, sends ratings of four or five to the store page, and closes the dialog shortly
 * after.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateDialog : MonoBehaviour {
	List<RateStar> starsList = new List<RateStar>();

	void Start () {
		float posX = -7;
		for (int i=0; i<5; i++) {

			GameObject star = (GameObject)Instantiate(Resources.Load("Prefabs/Dialogs/rateStar"));
			star.transform.parent = gameObject.transform;

			// Stars start at x=-7 and step 3.4 apart, so they sit at -7, -3.6, -0.2, 3.2 and 6.6.
			star.transform.localPosition = new Vector3(posX,0,-3.01f);
			star.GetComponent<RateStar>().index = i;
			starsList.Add(star.GetComponent<RateStar>());
			posX +=3.4f;
		}
	}

	void setStarsEmpty(){
		foreach(RateStar star in starsList){
			star.setEmptyStar();
		}

	}
	void setStarsFull(int index){

		for (int i=0; i<index; i++) {
			starsList[i].setFullStar();
		}

		// The index is the star count from 1 to 5, so only the fourth or fifth star opens the
		// store.
		if (index>=4) {
			redirectToStore();
		}
		Invoke("closeDialog",0.8f);

	}

	void closeDialog(){
		Destroy (this.gameObject);
	}

	void redirectToStore(){

		string url=string.Empty;
		// The isAmazon flag picks which store URL scheme is opened.
		if(ProjectPreferences.Instance.isAmazon==true){
			url= "amzn://apps/android?p=com.example.triviagame.a";
		}else{
			url = "market://details?id=com.example.triviagame";
		}




		Application.OpenURL(url);
	}

	void Update () {
		if (Input.GetButtonDown ("Fire1")) {
			Ray ray = tk2dCamera.Instance.GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
			RaycastHit raycastHit = new RaycastHit ();
			if (Physics.Raycast (ray, out raycastHit)) {
				foreach(RateStar star in starsList){
					if (star.gameObject.transform == raycastHit.transform) {
						setStarsEmpty();
						setStarsFull(star.index+1);
					}	
				
				}
			}
		}
	}
}
