/*
 * Unity component that, on start, copies either the Google Play or the Amazon keys from its
 * inspector fields into the shared AdsMediator. It then launches the server request that decides
 * which ad networks start.
 */
using UnityEngine;

public class MainScript : MonoBehaviour
{
	public string appID = string.Empty;
	public string appIDAmazon = string.Empty;
	public string chartBoostAppId = string.Empty;
	public string chartBoostAppSig = string.Empty;
	public string chartBoostAppIdAmazon = string.Empty;
	public string chartBoostAppSigAmazon = string.Empty;
	public string tapJoyAppId = string.Empty;
	public string tapJoyAppSecret = string.Empty;
	public bool isAmazon = false;
	// The ad-settings server; empty keeps ServerConnect's own address.
	public string adServerUrl = string.Empty;
	
	// Use this for initialization
	void Start () {
		if (!isAmazon) {
			// Only the app ID and both Chartboost keys are checked; empty Tapjoy keys are still
			// stored.
			if (appID == string.Empty || chartBoostAppId == string.Empty || chartBoostAppSig == string.Empty) {
				Debug.LogError ("Check AdsMediator keys for Google Play");
			}
			else {
				AdsMediator.Instance.setAppId (appID);
				AdsMediator.Instance.setChartBoostAppId (chartBoostAppId);
				AdsMediator.Instance.setChartBoostAppSec (chartBoostAppSig);
				AdsMediator.Instance.setTapJoyAppId (tapJoyAppId);
				AdsMediator.Instance.setTapJoySecret (tapJoyAppSecret);
			}
		} else {
			// This branch stores no Tapjoy keys, so Tapjoy, if enabled, starts with whatever the
			// mediator already holds, which is empty by default.
			if (appIDAmazon == string.Empty || chartBoostAppIdAmazon == string.Empty || chartBoostAppSigAmazon == string.Empty) {
				Debug.LogError ("Check AdsMediator keys for Amazon");
			}
			else {
				AdsMediator.Instance.setAppId (appIDAmazon);
				AdsMediator.Instance.setChartBoostAppId (chartBoostAppIdAmazon);
				AdsMediator.Instance.setChartBoostAppSec (chartBoostAppSigAmazon);
			}
		}
		// The request runs even after a key error is logged above; it then posts an empty app ID.
		ServerConnect serverConnect = new ServerConnect ();
		if (adServerUrl != string.Empty) {
			serverConnect.url = adServerUrl;
		}
		// ServerConnect is not a MonoBehaviour, so this component runs its coroutine.
		StartCoroutine (serverConnect.getData_POST ());
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
