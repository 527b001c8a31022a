using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Drives the game through the host's commands, as a player would.</summary>
static class Play
{
	static Play ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS", Path.Combine (Path.GetTempPath (), "game-tests-prefs.txt"));
		serverAt (freePort ());
	}

	/// <summary>No objects, no saved progress, no ad keys: as a new install's first start.</summary>
	public static void fresh ()
	{
		Engine.reset ();
		PlayerPrefs.DeleteAll ();
		typeof (AdsMediator).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
	}

	public static int freePort ()
	{
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop ();
		return port;
	}

	/// <summary>Points the main menu's ad-settings address at a port of this machine.</summary>
	public static void serverAt (int port)
	{
		Environment.SetEnvironmentVariable ("AD_SERVER_URL", "http://127.0.0.1:" + port + "/advertising/engine.php");
	}

	/// <summary>A first run, up to the main menu.</summary>
	public static void start ()
	{
		fresh ();
		Host.start ();
	}

	public static void run (params string[] commands)
	{
		foreach (string command in commands)
			Host.run (command);
	}

	public static string answer { get { return ReadDataXml.Instance.songs[ReadDataXml.Instance.getRandomLevel ()].answer; } }

	public static string letters { get { return answer.Replace (" ", string.Empty); } }

	public static List<KeyboardButtonScript> keys {
		get { return Engine.objects.Select (o => o.GetComponent<KeyboardButtonScript> ()).Where (k => k != null).ToList (); }
	}

	public static string text (string name)
	{
		return Engine.objects.First (o => o.name == name).GetComponent<tk2dTextMesh> ().text;
	}

	/// <summary>Taps, for each letter, a key at home that shows it.</summary>
	public static void type (string word)
	{
		foreach (char c in word)
			run ("tap " + keys.First (k => !k.isOnTile && !k.isDeleted && k.getCharacter () == c.ToString ()).name);
	}

	public static bool logged (string line)
	{
		return Engine.log.Contains (line);
	}
}
