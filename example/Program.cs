// The example that plays the host: loads the scene, runs frames and reads one command a line.
// GAME_PREFS names the saved-settings file, SCORE_SERVER the score server's address.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		string prefs = Environment.GetEnvironmentVariable("GAME_PREFS");
		Sys.scoreServerUrl = Environment.GetEnvironmentVariable("SCORE_SERVER");
		Scene.Build(string.IsNullOrEmpty(prefs) ? Path.Combine(Path.GetTempPath(), "game.prefs.json") : prefs);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Scene.Command(line);
	}
}
