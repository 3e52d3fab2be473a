using UnityEngine;

/// <summary>
/// The settings and achievements that the first scene's loader reads from the prefs at each start,
/// shared by every scene: the pause menu writes the sound and music keys, the game the achievement
/// strings.
/// </summary>
public static class Loading {

	public static bool soundOn;
	public static bool musicOn;
	public static int[] achievements;
	public static bool[] syncAchivements;

	static Loading() {
		Load();
	}

	/// <summary>Sound and music are on when never set; achievements and their sync flags are zeros when missing.</summary>
	public static void Load() {
		soundOn = !PlayerPrefs.HasKey("soundOn") || PlayerPrefs.GetInt("soundOn") == 1;
		musicOn = !PlayerPrefs.HasKey("musicOn") || PlayerPrefs.GetInt("musicOn") == 1;
		achievements = new int[10];
		syncAchivements = new bool[10];
		string[] saved = PlayerPrefs.GetString("achievements").Split('|');
		string[] sync = PlayerPrefs.GetString("syncAchivements").Split('|');
		for (int i = 0; i < 10; i++) {
			if (i < saved.Length) int.TryParse(saved[i], out achievements[i]);
			if (i < sync.Length) syncAchivements[i] = sync[i] == "1";
		}
	}
}
