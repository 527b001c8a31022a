/*
 * Checks how the main menu's ad-settings request decides which ad networks start. Each test uses
 * its own local AdServer and counts the init lines that the stubs log.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

public class ServerTests
{
	const string chartboost = "Chartboost: init YOUR_CHARTBOOST_APP_ID YOUR_CHARTBOOST_APP_SIGNATURE";
	const string tapjoy = "Tapjoy: connect YOUR_TAPJOY_APP_ID YOUR_TAPJOY_APP_SECRET";

	/// <summary>
	/// Takes a free port, points AD_SERVER_URL at it and starts a server that answers with the
	/// given pairs.
	/// </summary>
	static HttpListener serve (params string[] pairs)
	{
		int port = Play.freePort ();
		Play.serverAt (port);
		return AdServer.start (port, pairs);
	}

	static int count (string line)
	{
		return Engine.log.Count (l => l == line);
	}

	[Fact]
	public void TheServersFirstChoiceIsSavedAndKept ()
	{
		// The server is disposed right after start, so later loads must rely on what was saved.
		using (serve ("force_s=0", "setting=1", "force_s_tapj=0", "setting_tapj=0"))
			Play.start ();
		Assert.Equal (1, count (chartboost));
		Assert.Equal (0, count (tapjoy));
		Assert.Equal (new[] { 1313, 1, 1313, 0 }, new[] { "sc", "show_chart", "st", "show_tap" }.Select (PlayerPrefs.GetInt));
		// A different second answer changes nothing: Chartboost starts again from the saved choice
		// and Tapjoy stays off.
		using (serve ("force_s=0", "setting=0", "force_s_tapj=0", "setting_tapj=1"))
			Play.run ("load MainMenuScene");
		Assert.Equal (2, count (chartboost));
		Assert.Equal (0, count (tapjoy));
	}

	[Fact]
	public void ForcedNetworksStartWithoutSaving ()
	{
		using (serve ("force_s=1", "setting=0", "force_s_tapj=1", "setting_tapj=0"))
			Play.start ();
		Assert.Equal (1, count (chartboost));
		Assert.Equal (1, count (tapjoy));
		Assert.Equal (new[] { 2121, 0, 2121, 0 }, new[] { "sc", "show_chart", "st", "show_tap" }.Select (PlayerPrefs.GetInt));
	}

	[Fact]
	public void WithNoServerOrAnEmptyReplyBothStartAndAnEmptyKeyStillAsks ()
	{
		Play.serverAt (Play.freePort ());
		Play.start ();
		Assert.Equal (1, count (chartboost));
		Assert.Equal (1, count (tapjoy));

		int port = Play.freePort ();
		Play.serverAt (port);
		using (HttpListener empty = new HttpListener ()) {
			empty.Prefixes.Add ("http://127.0.0.1:" + port + "/");
			empty.Start ();
			// Answers the one request with an empty body.
			empty.BeginGetContext (result => empty.EndGetContext (result).Response.Close (), null);
			Play.start ();
		}
		Assert.Equal (1, count (chartboost));
		Assert.Equal (1, count (tapjoy));
		Assert.Equal (0, Engine.errors);

		// Fresh prefs and a hand-made MainScript with no ad keys: one frame must log the key error
		// and still print the request on the console, which is captured here and restored in
		// finally.
		Play.fresh ();
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			using (serve ("force_s=0", "setting=1")) {
				MainScript main = new GameObject ("MainScript").AddComponent<MainScript> ();
				main.adServerUrl = Environment.GetEnvironmentVariable ("AD_SERVER_URL");
				Engine.frame ();
			}
		} finally {
			Console.SetOut (console);
		}
		Assert.True (Play.logged ("ERROR: Check AdsMediator keys for Google Play"));
		Assert.Contains ("request uid=", output.ToString ().Split (Environment.NewLine));
	}
}
