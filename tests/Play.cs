using System;
using System.IO;
using UnityEngine;

// Starts the game as a player would, on fresh saved data: the host's build settings and MenuScene.
public static class Play
{
	public static void Start ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), "game-tests-prefs.json"));
		PlayerPrefs.DeleteAll ();
		UserPrefs.Load ();
		InAppStore.AnswerPaid = false;
		UnityEngine.Random.InitState (0);
		Program.Setup ();
	}

	// Runs typed host commands, one a line; returns what `show` printed.
	public static string Do (params string[] commands)
	{
		string output = "";
		foreach (string c in commands) output += Program.Execute (c);
		return output;
	}
}
