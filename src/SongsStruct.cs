/*
 * Holds one upper-cased answer read from the word list XML.
 */
using UnityEngine;

public class SongsStruct {

	public string answer;

	void Start () {
		answer = string.Empty;
	}
}
