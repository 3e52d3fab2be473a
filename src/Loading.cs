using UnityEngine;

/// <summary>
/// The settings and achievements that the first scene's loader reads from the prefs, shared by
/// every scene: the pause menu writes the sound and music keys, the game the achievement strings.
/// </summary>
public static class Loading {

	public static bool soundOn = !PlayerPrefs.HasKey("soundOn") || PlayerPrefs.GetInt("soundOn") == 1;
	public static bool musicOn = !PlayerPrefs.HasKey("musicOn") || PlayerPrefs.GetInt("musicOn") == 1;
	public static int[] achievements = ReadAchievements();
	public static bool[] syncAchivements = ReadSync();

	static int[] ReadAchievements() {
		int[] values = new int[10];
		string[] saved = PlayerPrefs.GetString("achievements").Split('|');
		for (int i = 0; i < values.Length && i < saved.Length; i++)
			int.TryParse(saved[i], out values[i]);
		return values;
	}

	static bool[] ReadSync() {
		bool[] values = new bool[10];
		string[] saved = PlayerPrefs.GetString("syncAchivements").Split('|');
		for (int i = 0; i < values.Length && i < saved.Length; i++)
			values[i] = saved[i] == "1";
		return values;
	}
}
