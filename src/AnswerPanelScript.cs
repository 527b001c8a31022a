/*
 * Shows the answer for the current level and slides it into view once the level is passed. Start
 * clears both labels, then each frame Update fills the artist label from the loaded song list once
 * data exists. After MainGameScript reports a pass, Update moves the artist label right and the
 * song label left by 0.25 each frame.
 */
using UnityEngine;

public class AnswerPanelScript : MonoBehaviour
{
	public tk2dTextMesh artistText;

	public tk2dTextMesh songText;

	private void Start()
	{
		artistText.text = string.Empty;
		songText.text = string.Empty;
	}

	private void Update()
	{
		if (ReadDataXml.Instance.songs.Count != 0 && artistText.text == string.Empty)
		{
			artistText.text = ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel()].answer;
		}
		// Movement stops once artist x is above zero; starting at -1 it takes five frames, ending
		// at 0.25.
		if (!MainGameScript.Instance.isPassed || artistText.transform.localPosition.x > 0f)
		{
			return;
		}
		Vector3 artistPosition = artistText.transform.localPosition;
		artistPosition.x += 0.25f;
		Vector3 songPosition = songText.transform.localPosition;
		songPosition.x -= 0.25f;
		artistText.transform.localPosition = artistPosition;
		songText.transform.localPosition = songPosition;
	}
}
