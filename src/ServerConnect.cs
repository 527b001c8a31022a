/*
 * Turns ad settings fetched from a server into the mediator's Chartboost and Tapjoy flags, then
 * starts the networks. getData_POST posts the app ID, waits for the reply, and passes the text to
 * parseXml. parseXml walks the children of each data element, stores choices in PlayerPrefs, and
 * calls both init methods at its end.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class ServerConnect
{
	public ServerConnect ()
	{
	}
	
	public string url = "http://203.0.113.10/advertising/engine.php";
	
	/// <summary>
	/// Asks the server which networks to enable. On any request error, or a reply that is not XML,
	/// both networks are enabled and started, so ads still run when the server cannot be reached.
	/// </summary>
	public IEnumerator getData_POST() {
		WWWForm form = new WWWForm ();
		form.AddField ("actions", "get_data");
		// The app ID must already be set on the mediator, or an empty uid is posted.
		form.AddField ("uid", AdsMediator.Instance.getAppId());
		
		WWW www = new WWW (url, form);
		yield return www;
		string error = www.error;
		// An XmlException comes from LoadXml, before parseXml has started any network, so the
		// fallback below never starts a network a second time.
		if (error == null) {
			try {
				parseXml(www.text);
			} catch (XmlException e) {
				error = e.Message;
			}
		}
		if (error != null) {
			AdsMediator.Instance.setChartBoostState(true);
			AdsMediator.Instance.initChartBoost();
			AdsMediator.Instance.setTapJoyState(true);
			AdsMediator.Instance.initTapJoy();
		} 
	}
	
	private void parseXml(string xmlStr) {
		Debug.Log (xmlStr);
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, LoadXml does not fetch external resources that the document refers to.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlStr);
		XmlNodeList dataList = xmlDoc.GetElementsByTagName("data");
		// A value of -1 means the force element has not been seen yet. A setting element acts only
		// on a force value that comes earlier in document order.
		int force_s = -1;
		int force_s_tapj = -1;
		foreach (XmlNode info in dataList) {
			XmlNodeList dataItem = info.ChildNodes;
			foreach (XmlNode data in dataItem) {
				// Any text other than "0", including empty text, counts as 1.
				if (data.Name == "force_s") 
				{
					if (data.InnerText == "0") {
						force_s = 0;
					} else {
						force_s = 1;
					}
				}
				if (data.Name == "setting") 
				{
					// On a first run with force_s 0 and setting "1", sc and show_chart are stored
					// and Chartboost is enabled. On later runs the stored show_chart decides,
					// whatever the server sends.
					if (PlayerPrefs.GetInt("sc") != 1313 && force_s == 0) {
						PlayerPrefs.SetInt("sc", 1313);
						if (data.InnerText == "1") {
							PlayerPrefs.SetInt("show_chart", 1);
							AdsMediator.Instance.setChartBoostState(true);
						} else {
							PlayerPrefs.SetInt("show_chart", 0);
							AdsMediator.Instance.setChartBoostState(false);
						}
					} else if(PlayerPrefs.GetInt("sc") == 1313){
						if (PlayerPrefs.GetInt("show_chart") == 1) {
							AdsMediator.Instance.setChartBoostState(true);
						} else {
							AdsMediator.Instance.setChartBoostState(false);
						}
					} else if (force_s == 1) {
						PlayerPrefs.SetInt("sc", 2121);
						AdsMediator.Instance.setChartBoostState(true);
					}
				}
				if (data.Name == "force_s_tapj") 
				{
					if (data.InnerText == "0") {
						force_s_tapj = 0;
					} else {
						force_s_tapj = 1;
					}
				}
				// Follows the same rules as setting, using st, show_tap and force_s_tapj.
				if (data.Name == "setting_tapj") 
				{
					if (PlayerPrefs.GetInt("st") != 1313 && force_s_tapj == 0) {
						PlayerPrefs.SetInt("st", 1313);
						if (data.InnerText == "1") {
							PlayerPrefs.SetInt("show_tap", 1);
							AdsMediator.Instance.setTapJoyState(true);
						} else {
							PlayerPrefs.SetInt("show_tap", 0);
							AdsMediator.Instance.setTapJoyState(false);
						}
					} else if(PlayerPrefs.GetInt("st") == 1313){
						if (PlayerPrefs.GetInt("show_tap") == 1) {
							AdsMediator.Instance.setTapJoyState(true);
						} else {
							AdsMediator.Instance.setTapJoyState(false);
						}
					} else if (force_s_tapj == 1) {
						PlayerPrefs.SetInt("st", 2121);
						AdsMediator.Instance.setTapJoyState(true);
					}
				}
			}
		}
		// Runs after every data element is read, so each network is started at most once,
		// according to its final flag.
		AdsMediator.Instance.initChartBoost();
		AdsMediator.Instance.initTapJoy();
	}
}
