using System;
using System.IO;
using UnityEngine;

/// <summary>Drives the example's game scene as a player and the engine would.</summary>
static class Play
{
	public static string FreshPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "game-prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	}

	/// <summary>A prefs file with saved progress at the wave given, past the tutorial.</summary>
	public static string SavedPrefs(int difficulty, int wave)
	{
		string path = FreshPrefs();
		Engine.PrefsPath = path;
		PlayerPrefs.SetFloat("life", 50); PlayerPrefs.SetFloat("Maxlife", 50);
		PlayerPrefs.SetInt("bubbleNumber", 1); PlayerPrefs.SetInt("bubbledEnemys", 2);
		PlayerPrefs.SetInt("points", 0); PlayerPrefs.SetInt(difficulty + "wave", wave);
		PlayerPrefs.SetFloat("FanTime", 1.3f); PlayerPrefs.SetFloat("FridgeTime", 2f);
		PlayerPrefs.SetInt("numberRitnutih", 5); PlayerPrefs.SetFloat("regen", 0.5f);
		PlayerPrefs.SetInt("PassedTutorail", 1);
		PlayerPrefs.Save();
		return path;
	}

	public static script Start(string prefs, int difficulty, float seconds = 2f)
	{
		script game = Program.LoadGameScene(prefs, difficulty);
		Engine.Run(seconds);
		return game;
	}
}
