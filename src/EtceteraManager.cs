/*
 * Offers the player coins for rating the app. askForRate shows a two-button alert unless the "wa"
 * preference already holds 1321. The click handler, subscribed only while enabled, stores that
 * value, opens the Amazon or Google Play store page, adds 100 coins and refreshes the coin label.
 */
using UnityEngine;

public class EtceteraManager : MonoBehaviour
{
	private static EtceteraManager instance;

	/// <summary>
	/// Selects both the alert wording and the store link opened after rating.
	/// </summary>
	private static bool isAmazon = true;

	public static EtceteraManager Instance
	{
		get
		{
			if (instance == null)
			{
				Debug.LogError("EtceteraManager Instance does not exist");
			}
			return instance;
		}
	}

	public void askForRate()
	{
		// Once Rate has been clicked the stored 1321 suppresses any further prompt.
		if (PlayerPrefs.GetInt("wa") != 1321)
		{
			string message = string.Empty;
			if (isAmazon)
			{
				message = "Rate TV Cartoons Shadow Quiz on Amazon store and get 100 coins FREE";
			}
			else
			{
				message = "Rate TV Cartoons Shadow Quiz on Google Play and get 100 FREE coins";
			}
			EtceteraAndroid.showAlert("FREE COINS", message, "Cancel", "Rate");
		}
	}

	private void Awake()
	{
		instance = this;
	}

	private void OnEnable()
	{
		// Paired with the removal in OnDisable so re-enabling never adds a second handler.
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
	}

	private void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}

	private void alertButtonClickedEvent(string clickedButton)
	{
		Debug.Log("alertButtonClickedEvent: " + clickedButton);
		// Must match the button label passed to showAlert; Cancel does nothing.
		if (clickedButton == "Rate")
		{
			PlayerPrefs.SetInt("wa", 1321);
			string url = string.Empty;
			if (isAmazon)
			{
				url = "amzn://apps/android?p=com.examplestudio.cartoon";
			}
			else
			{
				url = "market://details?id=com.exampleapps.cartoon";
			}
			Application.OpenURL(url);
			// Adds 100 to the saved coin total, then updates the on-screen count.
			ReadDataXml.Instance.saveCoinsCount(ReadDataXml.Instance.getCoinsCount() + 100);
			MainGameScript.Instance.setCoinsLabel();
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
