using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
	}

	/// <summary>No objects, no saved progress.</summary>
	public static void fresh ()
	{
		Engine.reset ();
		PlayerPrefs.DeleteAll ();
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
