/*
 * Loads the answer list from an XML resource and keeps coins, level and progress in PlayerPrefs.
 * Awake sets the shared Instance. Start fills songs with one SongsStruct per word_data element,
 * keeping the upper-cased text of its answer child.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class ReadDataXml : MonoBehaviour {

	private static ReadDataXml instance;
	public List<SongsStruct> songs = new List<SongsStruct> ();

	public static ReadDataXml Instance {
		get {
			if (instance == null) {
				Debug.LogError ("ReadDataXml instance does not exist");
			}
			return instance;
		}
	}

	void Awake () {
		instance = this;
	}

	void Start () {
		readSongsXml ();
	}

	public void readSongsXml () {
		TextAsset xmlSongs = Resources.Load ("aList") as TextAsset;
		XmlDocument xmlDocumentSongs = new XmlDocument ();
		// With no resolver set, external resources referenced by the XML are not fetched.
		xmlDocumentSongs.XmlResolver = null;

		if (xmlSongs) {

			xmlDocumentSongs.LoadXml(xmlSongs.text);
			XmlNodeList nodeList = xmlDocumentSongs.GetElementsByTagName("word_data");
			foreach(XmlNode tmpNode in nodeList) {
				XmlNodeList nodeChild = tmpNode.ChildNodes;
				SongsStruct song = new SongsStruct();
				foreach(XmlNode childNode in nodeChild) {
					if (childNode.Name == "answer") {
						song.answer = childNode.InnerText.ToUpper();
					}
				}
				songs.Add(song);
			}
			Debug.Log("XML LOADED");
		} else {
			Debug.LogError("XML LOAD ERROR");
		}
	}

	public void readUserDataXml () {

	}

	public void saveCoinsCount (int coinsCount) {
		// Stored as count*1313+13, so 5 coins is kept as 6578; saving also refreshes the coins
		// label.
		PlayerPrefs.SetInt ("coins", coinsCount * 1313 + 13);
		MainGameScript.Instance.setCoinsLabel ();
	}

	public void saveLevel (int level) {
		PlayerPrefs.SetInt ("level", level * 131313 + 13);
	}

	public int getCoinsCount () {
		int coinCount = PlayerPrefs.GetInt ("coins");
		// A value not of that form gives 0 coins, and so does a missing key, which reads as 0 and
		// leaves -13.
		if ((coinCount - 13) % 1313 != 0) {
			return 0;
		}
		return (coinCount - 13) / 1313;
	}

	public int getLevel () {
		int level = PlayerPrefs.GetInt ("level");
		// Uses the same check as the coins, with 131313 as the multiplier.
		if ((level - 13) % 131313 != 0) {
			return 0;
		}
		return (level - 13) / 131313;
	}

	public int getRandomLevel () {
		// Reads the key for the next level, for example level_3 when the saved level is 2, and
		// returns its value minus one as an index, so a missing key gives -1.
		int levelNumber = PlayerPrefs.GetInt ("level_" + (getLevel() + 1));
		levelNumber--;
		Debug.Log ("GET LEVEL INDEX = " + levelNumber);
		return levelNumber;
	}

	public float getProgress () {
		float progress = PlayerPrefs.GetFloat ("pr");
		Debug.Log ("PROGRES = " + progress);
		return progress;
	}

	public void minusProgress () {
		PlayerPrefs.SetFloat ("pr", getProgress () - 1);
	}
	public void setProgressFull () {
		PlayerPrefs.SetFloat ("pr", 8);
	}
	void Update () {
	
	}
}
