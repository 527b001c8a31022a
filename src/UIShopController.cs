/*
 * Connects the shop panel's close button and coin-pack buttons to handlers while the panel is
 * enabled, and removes them when it is disabled. Closing asks the game controller to hide the
 * shop.
 */
using UnityEngine;


public class UIShopController : MonoBehaviour {
	public tk2dUIItem closeButton;
	public tk2dUIItem buy300CoinsButton;
	public tk2dUIItem buy1000CoinsButton;
	public tk2dUIItem buy2500CoinsButton;
	public tk2dUIItem buy10000CoinsButton;
	public tk2dUIItem buy50000CoinsButton;

	/// <summary>
	/// The subscriptions mirror those in OnDisable, so re-enabling the panel never fires a handler
	/// twice.
	/// </summary>
	void OnEnable (){
		closeButton.OnClick += CloseShop;
		buy300CoinsButton.OnClick += Buy300Coins;
		buy1000CoinsButton.OnClick += Buy1000Coins;
		buy2500CoinsButton.OnClick += Buy2500Coins;
		buy10000CoinsButton.OnClick += Buy10000Coins;
		buy50000CoinsButton.OnClick += Buy50000Coins;
	}
	
	void OnDisable(){
		closeButton.OnClick -= CloseShop;
		buy300CoinsButton.OnClick -= Buy300Coins;
		buy1000CoinsButton.OnClick -= Buy1000Coins;
		buy2500CoinsButton.OnClick -= Buy2500Coins;
		buy10000CoinsButton.OnClick -= Buy10000Coins;
		buy50000CoinsButton.OnClick -= Buy50000Coins;
	}

	void CloseShop(){
		MainGameScript.Instance.hideShop ();
	}
	void Buy300Coins(){
		Debug.Log("BUY 300 COINS");
	}
	/// <summary>
	/// Shows an ad, then adds 50 to the saved coin count by reading and rewriting it, and refreshes
	/// the coin label afterwards so it shows the new total.
	/// </summary>
	void Buy1000Coins(){
		AdsGol.instance.showAd();
		ReadDataXml.Instance.saveCoinsCount (ReadDataXml.Instance.getCoinsCount () + 50);
		MainGameScript.Instance.setCoinsLabel ();
	}
	void Buy2500Coins(){

	}
	void Buy10000Coins(){
		Debug.Log("BUY 10000 COINS");
	}
	void Buy50000Coins(){
	}
}
