/*
 * Checks the core puzzle: opening levels, the saved level shuffle, solving, failing and resetting,
 * and leaving with Back or Escape. It also checks that every answer in the data fits the board and
 * has its pictures.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void PlayOpensTheFirstLevel ()
	{
		Play.start ();
		Assert.Equal ("MainMenuScene", Engine.scene);
		Play.run ("click playButton");
		Assert.Equal ("GamePlayScene", Engine.scene);
		Assert.Equal ("1", Play.text ("levelLabel"));
		Assert.Equal ("200", Play.text ("coinsLabel"));
		Assert.Equal (Play.letters.Length, Engine.objects.Count (o => o.GetComponent<TilesScript> () != null));
		// Keys flagged isCharacter, ordered by indexOfAnswerCharacter, must spell the answer
		// without spaces.
		string shown = string.Concat (Play.keys.Where (k => k.isCharacter).OrderBy (k => k.indexOfAnswerCharacter).Select (k => k.getCharacter ()));
		Assert.Equal (Play.letters, shown);
		Assert.Equal (0, Engine.errors);

		// level_1 = 207 makes level 1 open song 206, since the stored value is one more than the
		// song index, as ProgressTests shows with level_5 = 33 giving 32.
		PlayerPrefs.SetInt ("level_1", 207);
		Play.run ("load GamePlayScene");
		Assert.Equal ("THE BLACK EYED PEAS", Play.answer);
		Assert.Equal (16, Engine.objects.Count (o => o.GetComponent<TilesScript> () != null));
		Assert.Equal (0, Engine.errors);
	}

	[Fact]
	public void LevelsAreShuffledWithinPacksOfSevenOnce ()
	{
		Play.start ();
		int[] order = Enumerable.Range (1, 238).Select (k => PlayerPrefs.GetInt ("level_" + k)).ToArray ();
		Assert.Equal (238, order.Distinct ().Count ());
		// Each shuffled value stays in its pack of seven: for k = 8, (8 - 1) / 7 = 1, so the value
		// must be one of 8 to 14.
		for (int k = 1; k <= 238; k++)
			Assert.Equal ((k - 1) / 7, (order[k - 1] - 1) / 7);
		Play.run ("load MainMenuScene");
		// Loading the menu again keeps the same order, so the shuffle happens only on the first
		// run.
		Assert.Equal (order, Enumerable.Range (1, 238).Select (k => PlayerPrefs.GetInt ("level_" + k)));
	}

	[Fact]
	public void SolvingPassesTheLevelAndNextSavesItExceptOnTheLast ()
	{
		Play.start ();
		Play.run ("click playButton");
		Play.type (Play.letters);
		Assert.True (MainGameScript.Instance.isPassed);
		Assert.True (Play.logged ("play bravo"));
		Play.run ("wait 1");
		Assert.False (MainGameScript.Instance.keyboardButtonObject.activeSelf);
		Play.run ("click nextButton");
		Assert.Equal ("2", Play.text ("levelLabel"));
		// Solving and moving on pays 5 coins: 200 becomes 205.
		Assert.Equal ("205", Play.text ("coinsLabel"));

		// Coded level 237, the last: Next keeps the level there and pays nothing.
		PlayerPrefs.SetInt ("level", 237 * 131313 + 13);
		Play.run ("load GamePlayScene");
		Play.type (Play.letters);
		Play.run ("click nextButton");
		Assert.Equal (237, ReadDataXml.Instance.getLevel ());
		Assert.Equal ("205", Play.text ("coinsLabel"));
	}

	[Fact]
	public void WrongAnswerFailsAndKeysGoHome ()
	{
		Play.start ();
		Play.run ("click playButton");
		string letters = Play.letters;
		// The letters rotated by one make a wrong answer from the same letters.
		Play.type (letters.Substring (1) + letters[0]);
		Assert.True (Play.logged ("play lose"));
		Assert.False (MainGameScript.Instance.isPassed);

		KeyboardButtonScript placed = Play.keys.First (k => k.isOnTile);
		Play.run ("tap " + placed.name);
		Assert.False (placed.isOnTile);
		Play.run ("click resetButton");
		Assert.DoesNotContain (Play.keys, k => k.isOnTile);
		Assert.False (MainGameScript.Instance.resetButton.enabled);
	}

	[Fact]
	public void BackAndEscapeLeaveTheGameAndEscapeQuitsTheMenu ()
	{
		Play.start ();
		Play.run ("click playButton", "click backButton");
		Assert.Equal ("MainMenuScene", Engine.scene);
		// Escape in the game goes back to the menu; only Escape in the menu quits.
		Play.run ("click playButton", "key Escape");
		Assert.Equal ("MainMenuScene", Engine.scene);
		Assert.False (Engine.quit);
		Play.run ("key Escape");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void EveryAnswerFitsTheLayoutAndHasItsPictures ()
	{
		// Fresh state without Host.start: the data reader is built and read by hand.
		Play.fresh ();
		ReadDataXml data = new GameObject ("data").AddComponent<ReadDataXml> ();
		data.readSongsXml ();
		Assert.Equal (238, data.songs.Count);
		foreach (SongsStruct song in data.songs) {
			// One to four words of capital letters with single spaces, and at most 16 letters in
			// all, the tile count seen for THE BLACK EYED PEAS.
			Assert.Matches (new Regex ("^[A-Z]+( [A-Z]+){0,3}$"), song.answer);
			Assert.InRange (song.answer.Replace (" ", string.Empty).Length, 1, 16);
			Assert.IsType<Texture> (Resources.Load (song.answer));
			Assert.IsType<Texture> (Resources.Load (song.answer + "_s"));
		}
		Assert.IsType<AudioClip> (Resources.Load ("bravo"));
		Assert.IsType<AudioClip> (Resources.Load ("lose"));
	}
}
