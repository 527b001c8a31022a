using UnityEngine;

public class RateController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
