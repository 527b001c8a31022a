/*
 * Checks the hints, shop and more-moves panels and the tinted picture. The panels slide, so each
 * action is followed by a four-second wait before positions and active flags are read. The hint
 * helper opens the hints panel and presses one of its buttons in the same way.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PanelTests
{
	static GameObject hints { get { return MainGameScript.Instance.hintsObject; } }
	static GameObject shop { get { return MainGameScript.Instance.shopObject; } }
	static GameObject gameView { get { return MainGameScript.Instance.gameplatStuff; } }

	static void hint (string button)
	{
		Play.run ("click hintsButton", "wait 4", "click " + button, "wait 4");
	}

	static List<TilesScript> tiles {
		// Listed in Engine.objects order; onTile and the tests index into this list.
		get { return Engine.objects.Select (o => o.GetComponent<TilesScript> ()).Where (t => t != null).ToList (); }
	}

	static bool onTile (KeyboardButtonScript key, int index)
	{
		// Compares only x and y with the tile's default position, ignoring z.
		Vector3 at = key.transform.position, tile = tiles[index].defaultPosition;
		return at.x == tile.x && at.y == tile.y;
	}

	[Fact]
	public void DoubleTapOnThePictureOpensHintsAndCloseSlidesThemBack ()
	{
		Play.start ();
		// Two taps a second apart do not open the hints; two taps in a row do.
		Play.run ("click playButton", "tap " + Play.answer, "wait 1", "tap " + Play.answer, "wait 4");
		Assert.False (hints.activeSelf);
		Play.run ("tap " + Play.answer, "tap " + Play.answer, "wait 4");
		Assert.True (hints.activeSelf);
		// When open, the panel rests at local y 0; when closed, it slides back to y 50 and the
		// game view returns.
		Assert.Equal (0f, hints.transform.localPosition.y);
		Assert.False (gameView.activeSelf);
		Play.run ("click hintsObject/closeButton", "wait 4");
		Assert.False (hints.activeSelf);
		Assert.Equal (50f, hints.transform.localPosition.y);
		Assert.True (gameView.activeSelf);
	}

	[Fact]
	public void HintsCostCoinsAndTooFewCoinsOpenTheShop ()
	{
		Play.start ();
		Play.run ("click playButton");
		string letters = Play.letters;
		Play.type (letters.Substring (1) + letters[0]);
		// With a wrong answer filling every tile, showLetter does nothing and costs nothing.
		hint ("showLetter");
		Assert.Equal (200, ReadDataXml.Instance.getCoinsCount ());
		Play.run ("click resetButton");

		// With one key placed, showLetter costs 50 (200 to 150). It sends that key home and puts a
		// hinted key showing the matching letter on the first filled tile.
		Play.run ("tap " + Play.keys.First ().name);
		hint ("showLetter");
		Assert.Equal ("150", Play.text ("coinsLabel"));
		KeyboardButtonScript hinted = Assert.Single (Play.keys, k => k.isOnTile);
		Assert.True (hinted.isHinted);
		int tile = tiles.FindIndex (t => !t.isEmpty);
		Assert.True (onTile (hinted, tile));
		Assert.Equal (letters[tile].ToString (), hinted.getCharacter ());
		// Reset keeps hinted keys on their tiles.
		Play.run ("tap " + Play.keys.First (k => !k.isOnTile).name, "click resetButton");
		Assert.Equal (new[] { hinted }, Play.keys.Where (k => k.isOnTile));

		hint ("removeLetters");
		// removeLetters costs 90 (150 to 60) and deletes exactly the non-hinted keys that are
		// random characters.
		Assert.Equal (60, ReadDataXml.Instance.getCoinsCount ());
		Assert.All (Play.keys.Where (k => !k.isHinted), k => Assert.Equal (k.isRandomChar, k.isDeleted));
		Assert.Equal (new[] { hinted }, Play.keys.Where (k => k.isOnTile));

		hint ("showAnswer");
		// With 60 coins, showAnswer opens the shop and charges nothing; with 260 it costs 200 and
		// solves the level.
		Assert.True (shop.activeSelf);
		Assert.Equal (60, ReadDataXml.Instance.getCoinsCount ());
		Play.run ("click shopObject/closeButton", "wait 4");
		ReadDataXml.Instance.saveCoinsCount (260);
		hint ("showAnswer");
		Assert.Equal (60, ReadDataXml.Instance.getCoinsCount ());
		Assert.True (MainGameScript.Instance.isPassed);
		Assert.All (Play.keys.Where (k => k.indexOfAnswerCharacter >= 0), k => Assert.True (onTile (k, k.indexOfAnswerCharacter)));
		Assert.Equal (0, Engine.errors);
	}

	[Fact]
	public void ShopSlidesUpAndItsButtonsDoWhatTheyHold ()
	{
		Play.start ();
		Play.run ("click playButton", "click coinsButton", "wait 4");
		Assert.Equal (0f, shop.transform.localPosition.y);
		Assert.False (gameView.activeSelf);
		Engine.log.Clear ();
		Play.run ("click buy1000CoinsButton", "click buy300CoinsButton", "click buy10000CoinsButton");
		Assert.Contains (Engine.log, line => line.StartsWith ("Appodeal: show"));
		// The three buttons together add 50 coins: 200 becomes 250.
		Assert.Equal (250, ReadDataXml.Instance.getCoinsCount ());
		Assert.Equal ("250", Play.text ("coinsLabel"));
		Assert.True (Play.logged ("BUY 300 COINS") && Play.logged ("BUY 10000 COINS"));
		Play.run ("click shopObject/closeButton", "wait 4");
		Assert.False (shop.activeSelf);
		Assert.True (gameView.activeSelf);
	}

	[Fact]
	public void MoreMovesCostsCoinsAndRefillsProgress ()
	{
		Play.start ();
		Play.run ("click playButton");
		ReadDataXml.Instance.minusProgress ();
		Play.run ("send MainGameScript AddMoreMoves");
		// More moves cost 100 coins and set progress to 8.
		Assert.Equal (100, ReadDataXml.Instance.getCoinsCount ());
		Assert.Equal (8f, ReadDataXml.Instance.getProgress ());
	}

	[Fact]
	public void ThePictureIsTheAnswerTintedWithAnyOfFourColours ()
	{
		Play.start ();
		Play.run ("click playButton");
		GameObject picture = Engine.objects.First (o => o.name == Play.answer);
		Assert.Equal (Play.answer, picture.GetComponent<tk2dSprite> ().spriteName);
		Assert.Equal (new Vector3 (0, 5, -4), picture.transform.position);
		HashSet<Color> colours = new HashSet<Color> ();
		// Each call adds a new picture as the last object; a hundred calls must collect exactly
		// four distinct tints.
		for (int i = 0; i < 100; i++) {
			MosaicScript.Instance.createImage (Play.answer);
			colours.Add (Engine.objects.Last ().GetComponent<tk2dSprite> ().color);
		}
		Assert.Equal (4, colours.Count);
		Assert.Contains (picture.GetComponent<tk2dSprite> ().color, colours);
	}
}
