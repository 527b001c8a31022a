/*
 * Holds ad-network keys and per-network enable flags in one shared instance. Callers store the
 * keys first, then set each network's flag, and only then call the init methods, which start
 * Chartboost or Tapjoy only if that network's flag is true at that moment.
 */
using UnityEngine;

public class AdsMediator
{
	public AdsMediator ()
	{
	}
	
	private static AdsMediator instance;

	/// <summary>
	/// Created on first access, so every caller reads and writes the same keys and flags.
	/// </summary>
	public static AdsMediator Instance {
		get {
			if (instance == null) {
				instance = new AdsMediator ();
			}
			return instance;
		}
	}

	private string appId = string.Empty;
	private string chartBoostAppId = string.Empty;
	private string chartBoostAppSig = string.Empty;
	private string tapJoyAppId = string.Empty;
	private string tapJoyAppSecret = string.Empty;

	/// <summary>
	/// Both flags start false, so the init methods do nothing until a set...State call turns them
	/// on.
	/// </summary>
	private bool shouldInitializeChartBoost = false;
	private bool shouldInitializeTapJoy = false;
	public void setAppId(string id){
		appId = id;
	}
	public string getAppId(){
		return appId;
	}
	public void setChartBoostAppId(string id){
		chartBoostAppId = id;
	}
	public void setChartBoostAppSec(string id){
		chartBoostAppSig = id;
	}
	
	public void setTapJoyAppId(string id){
		tapJoyAppId = id;
	}

	public void setTapJoySecret(string tapJoySecret){
		tapJoyAppSecret = tapJoySecret;
	}

	public void setChartBoostState(bool state){
		shouldInitializeChartBoost = state;
	}

	public void setTapJoyState(bool state){
		shouldInitializeTapJoy = state;
	}

	public bool getChartBoostState(){
		return shouldInitializeChartBoost;
	}
	public void initChartBoost(){
		if (shouldInitializeChartBoost) {
			Chartboost.CBBinding.init(chartBoostAppId, chartBoostAppSig);
		}
	}
	public void initTapJoy(){
		if (shouldInitializeTapJoy) {
			TapjoyPlugin.RequestTapjoyConnect(tapJoyAppId, tapJoyAppSecret);
		}
	}
	

	private void Start () {
	}
	
	public void showChartBoost(){
		if(shouldInitializeChartBoost){
			
		}
	}
}
