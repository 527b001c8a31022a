using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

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
}
