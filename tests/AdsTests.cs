/*
 * Checks the ad, reward, rating and sharing flows by driving the game with Play commands and
 * reading what the stubs print into Engine.log. Each test begins with Play.start, so saved prefs
 * and objects come from a first run. Counts are taken by prefix, so several tests clear the log
 * first to count only what follows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests
{
	/// <summary>
	/// Counts every log line since the last clear that starts with the prefix, so "Appodeal: show"
	/// also matches any longer line beginning that way.
	/// </summary>
	static int shown (string network)
	{
		return Engine.log.Count (line => line.StartsWith (network));
	}

	[Fact]
	public void FreeCoinsVideoPaysOnceAndSkipsTheNextResumeAd ()
	{
		Play.start ();
		Play.run ("click playButton");
		Assert.True (MainGameScript.Instance.freeCoins.gameObject.activeSelf);
		Play.run ("click freeCoins");
		Assert.Equal (210, ReadDataXml.Instance.getCoinsCount ());
		Assert.Equal ("210", Play.text ("coinsLabel"));
		Assert.True (Play.logged ("Toast: You Have Earned 10 coins"));
		// A second request for the video must not pay again: coins stay at 210.
		Play.run ("send AdColonyManager PlayAVideo");
		Assert.Equal (210, ReadDataXml.Instance.getCoinsCount ());

		Engine.log.Clear ();
		// The first resume after the paid video shows no ad; the next one does.
		Play.run ("pause", "resume");
		Assert.Equal (0, shown ("Appodeal: show"));
		Assert.Equal (2121, PlayerPrefs.GetInt ("revS"));
		Play.run ("pause", "resume");
		Assert.Equal (1, shown ("Appodeal: show"));
	}

	[Fact]
	public void MenuShowsAnAdAfterFourSecondsAndEveryThirdLevelOneAtStart ()
	{
		Play.start ();
		Play.run ("wait 3.5");
		Assert.Equal (0, shown ("Appodeal: show"));
		Play.run ("wait 1");
		Assert.Equal (1, shown ("Appodeal: show"));
		Play.run ("click playButton");
		Assert.Equal (1, shown ("Appodeal: show"));
		// Level 2 in its coded form, 2 * 131313 + 13 = 262639; the label then shows 3, one more
		// than the stored level.
		PlayerPrefs.SetInt ("level", 2 * 131313 + 13);
		Play.run ("load GamePlayScene");
		Assert.Equal ("3", Play.text ("levelLabel"));
		Assert.Equal (2, shown ("Appodeal: show"));
	}

	[Fact]
	public void TestSceneButtonsReachEachNetwork ()
	{
		Play.start ();
		Play.run ("load TestScene");
		Engine.log.Clear ();
		// x 360 is the middle of the 720-pixel width. GUI rects count y from the top, so touch y
		// 992 lands at 1280 - 992 = 288, and each next touch lands 160 pixels further down the
		// layout.
		Play.run ("touch 360 992", "touch 360 832", "touch 360 672", "touch 360 512", "touch 360 352");
		Assert.Equal (1, shown ("Chartboost: show interstitial"));
		Assert.Equal (1, shown ("AdMob: show interstitial"));
		Assert.Equal (1, shown ("AdColony: video YOUR_ADCOLONY_ZONE_ID_GOOGLE played"));
		Assert.Equal (1, shown ("LeadBolt: load ad"));
		Assert.Equal (1, shown ("Appodeal: show"));
		Assert.Equal (0, Engine.errors);
	}

	[Fact]
	public void RatePromptPaysOnceAndCancelChangesNothing ()
	{
		Play.start ();
		// Cancel leaves coins at 200; Rate then adds 100 and opens the store.
		Play.run ("click playButton", "send EtceteraManager askForRate", "alert Cancel");
		Assert.Equal (200, ReadDataXml.Instance.getCoinsCount ());
		Play.run ("send EtceteraManager askForRate", "alert Rate");
		Assert.Equal ("300", Play.text ("coinsLabel"));
		Assert.True (Play.logged ("OpenURL amzn://apps/android?p=com.examplestudio.cartoon"));
		Engine.log.Clear ();
		// Once rated, asking again shows no alert.
		Play.run ("send EtceteraManager askForRate");
		Assert.Equal (0, shown ("Alert:"));
	}

	[Fact]
	public void RateDialogStarsFillAndFourOpenTheStore ()
	{
		Play.start ();
		RateStar[] stars = Engine.objects.Select (o => o.GetComponent<RateStar> ()).Where (s => s != null).ToArray ();
		Play.run ("tap rateStar(Clone) 2");
		Assert.Equal (new[] { "starFull", "starFull", "starEmpty", "starEmpty", "starEmpty" }, stars.Select (s => s.starSprite.spriteName));
		Assert.Equal (0, shown ("OpenURL"));
		Play.run ("tap rateStar(Clone) 4");
		Assert.Equal (4, stars.Count (s => s.starSprite.spriteName == "starFull"));
		Assert.True (Play.logged ("OpenURL market://details?id=com.example.triviagame"));
		Play.run ("wait 1");
		Assert.DoesNotContain (Engine.objects, o => o.name == "RateDialog");
	}

	[Fact]
	public void FacebookButtonLogsInThenOpensThePostDialog ()
	{
		Play.start ();
		Play.run ("click playButton");
		Engine.log.Clear ();
		Play.run ("click facebookButton");
		string[] flow = { "Facebook: login behaviour WEB_VIEW", "Facebook: login for basic_info", "Facebook: publish permissions publish_stream, publish_actions for Everyone", "Facebook: dialog stream.publish" };
		Assert.Equal (flow, Engine.log.Where (line => line.StartsWith ("Facebook: ")));
		Assert.Equal (new[] { "link", "name", "picture", "caption", "description" }, Engine.log.Where (line => line.StartsWith ("  ")).Select (line => line.Trim ().Split (':')[0]));
	}
}
