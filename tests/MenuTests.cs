/*
 * Clicks the pause menu, the rate and other-game prompts and the end-of-difficulty panel through
 * screen spots registered by Buttons. Each test starts a game from saved prefs, clicks by button
 * name, and checks timeScale, points, opened URLs and the loaded level. To check saved values, a
 * test points Engine.PrefsPath at the prefs file before reading PlayerPrefs back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The order of this array fixes each button's screen spot through Spot. Index 0 is the pause
	/// button.
	/// </summary>
	static readonly string[] Pause = { "Meni dugme pauza2", "PauseResume", "buttonSound", "buttonMusic", "PauseReplay", "PauseMainMenu", "PauseQuit", "Rate", "CloseRate", "Okay" };

	/// <summary>The pause button and the shop's on their layer, the menus' and dialogs' on one the menus' raycast hits, Okay on the end panels'.</summary>
	static void Buttons()
	{
		// For example, "Rate" is index 7, so it sits at (44, 30) on layer 18, while "Okay" at
		// index 9 gets layer 19.
		for (int i = 0; i < Pause.Length; i++) Player.Button(Pause[i], Spot(Pause[i]), i == 0 ? 17 : Pause[i] == "Okay" ? 19 : 18);
		Player.Button("UpgradeContinue", new Vector3(10, 40, 0), 17);
	}

	/// <summary>
	/// Spots are 2 apart along x. A name not in Pause gives IndexOf -1, which is (28, 30).
	/// </summary>
	static Vector3 Spot(string name) { return new Vector3(30 + 2 * System.Array.IndexOf(Pause, name), 30, 0); }
	static void Click(string name) { Player.Click(Spot(name)); }

	[Fact]
	public void PauseStopsTimeUntilResumeAndItsSoundAndMusicSettingsAreKept()
	{
		string prefs = Play.SavedPrefs(1, 1);
		script game = Play.Start(prefs, 1);
		Buttons();
		Click("Meni dugme pauza2");
		Assert.Equal(0f, Time.timeScale);
		float now = Time.time;
		Engine.Run(1f);
		// With timeScale 0, a second of Engine.Run leaves Time.time where it was.
		Assert.Equal(now, Time.time);
		Click("buttonSound");
		Click("buttonMusic");
		Assert.False(Loading.soundOn);
		Assert.False(Loading.musicOn);
		Click("PauseResume");
		Assert.Equal(1f, Time.timeScale);

		// Escape opens the pause menu like the button does. Main Menu then restores timeScale to 1
		// and loads FirstScene.
		Player.Escape();
		Assert.Equal(0f, Time.timeScale);
		Click("PauseMainMenu");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("FirstScene", Engine.LoadedLevel);
		// A new game from the same prefs file still has sound and music off, so both toggles were
		// saved.
		Play.Start(prefs, 1);
		Assert.False(Loading.soundOn);
		Assert.False(Loading.musicOn);
	}

	[Fact]
	public void PauseReplayRestartsTheWaveAndQuitSavesAndQuits()
	{
		string prefs = Play.SavedPrefs(1, 1, 100);
		script game = Play.Start(prefs, 1);
		Buttons();
		var before = game.objects.Cast<GameObject>().ToList();
		// Blending one enemy takes points from 100 to 110. Replay puts them back to the 100 the
		// wave began with.
		Player.Enter(before[0], "BlenderBotom");
		Assert.Equal(110, game.points);
		Click("Meni dugme pauza2");
		Click("PauseReplay");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(100, game.points);
		Engine.Run(1f);
		// One second after Replay every old enemy is destroyed and 4 or 5 new ones are listed.
		Assert.All(before, x => Assert.False(x));
		Assert.InRange(game.objects.Count, 4, 5);

		Player.Enter(game.objects.Cast<GameObject>().First(), "BlenderBotom");
		Click("Meni dugme pauza2");
		Click("PauseQuit");
		Assert.True(Engine.QuitRequested);
		Engine.PrefsPath = prefs;
		Assert.Equal(100, PlayerPrefs.GetInt("points"));
		// Quit saves points as 100 even though an enemy was blended first. The achievements entry
		// at index 1 reads 2.
		Assert.Equal("0|2|0|0|0|0|0|0|0|0", PlayerPrefs.GetString("achievements"));
	}

	[Fact]
	public void TheRatePromptEveryFifthWaveRewardsARatingOrPutsItOff()
	{
		script game = Play.Start(Play.SavedPrefs(1, 5, 100), 1);
		Buttons();
		// At wave 5, Rate adds 2000 points (100 → 2100), stores rate as 200 and opens a matching
		// URL.
		Click("Rate");
		Assert.Equal(2100, game.points);
		Assert.Equal(200, PlayerPrefs.GetInt("rate"));
		Assert.Contains(Engine.OpenedUrls, url => url.Contains("BlenderDefender"));

		game = Play.Start(Play.SavedPrefs(1, 10, 100), 1);
		Buttons();
		Click("CloseRate");
		// At wave 10, closing the prompt stores the wave, 10, in rate, with no points and no URL.
		Assert.Equal(10, PlayerPrefs.GetInt("rate"));
		Assert.Equal(100, game.points);
		Assert.Empty(Engine.OpenedUrls);

		Play.Start(Play.SavedPrefs(1, 15), 1);
		Player.Escape();
		// At wave 15, Escape puts the prompt off in the same way, storing 15.
		Assert.Equal(15, PlayerPrefs.GetInt("rate"));
	}

	[Fact]
	public void TheOtherGamePromptOnTheWaveAfterEachFifthOpensItsPageOrPutsItOff()
	{
		script game = Play.Start(Play.SavedPrefs(1, 6, 100), 1);
		Buttons();
		Click("Rate");
		// At wave 6, the same Rate button stores 200 in defender3 and opens the other game's page.
		// It adds no points.
		Assert.Equal(200, PlayerPrefs.GetInt("defender3"));
		Assert.Contains(Engine.OpenedUrls, url => url.Contains("Defender3"));
		Assert.Equal(100, game.points);

		Play.Start(Play.SavedPrefs(1, 11), 1);
		Buttons();
		Click("CloseRate");
		Assert.Equal(11, PlayerPrefs.GetInt("defender3"));
		Assert.Empty(Engine.OpenedUrls);
	}

	[Fact]
	public void CompletingADifficultyUnlocksTheNextOnceAndGoesBackToTheMenu()
	{
		string prefs = Play.SavedPrefs(2, 21, 100);
		script game = Play.Start(prefs, 2);
		Buttons();
		// Starting wave 21 of difficulty 2 completes it before any click: 1000 points (100 → 1100)
		// and achievement 4 set.
		Assert.Equal(1100, game.points);
		Assert.Equal(1, Loading.achievements[4]);
		Click("Okay");
		Assert.Equal("FirstScene", Engine.LoadedLevel);
		Engine.PrefsPath = prefs;
		// The Okay click saved the unlock, a difficulty of 3, 2wave reset to 1 and the new points.
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedHard"));
		Assert.Equal(3, PlayerPrefs.GetInt("difficulty"));
		Assert.Equal(1, PlayerPrefs.GetInt("2wave"));
		Assert.Equal(1100, PlayerPrefs.GetInt("points"));

		// Completing it again gives no second reward.
		PlayerPrefs.SetInt("2wave", 21);
		PlayerPrefs.Save();
		game = Play.Start(prefs, 2);
		Assert.Equal(1100, game.points);
	}

	[Fact]
	public void BlendingTheBossEndsTheGameAsBlenderKing()
	{
		string prefs = Play.SavedPrefs(4, 100);
		// Stores rate as 200, the value a rating leaves, before the game starts.
		PlayerPrefs.SetInt("rate", 200);
		PlayerPrefs.Save();
		script game = Play.Start(prefs, 4);
		Buttons();
		// (10, 40) is where Buttons put UpgradeContinue.
		Player.Click(new Vector3(10, 40, 0));
		Engine.Run(4f);
		GameObject boss = game.objects.Cast<GameObject>().Single(x => x.name == "Boss(Clone)");
		int points = game.points;
		Player.Enter(boss, "BlenderBotom");
		// Blending the Boss adds its 20000 at once.
		Assert.Equal(points + 20000, game.points);
		Engine.Run(6f);
		Assert.Equal(1, Loading.achievements[9]);
		// The ending destroys the rest, so wave 100 clears too: its life bonus (50) and wave 101's award.
		Assert.Equal(points + 30050, game.points);
		Assert.Null(Engine.LoadedLevel);
		// LoadedLevel stays null after the ending until a mouse press and one frame, which load
		// FirstScene.
		Engine.SetMouse(100, 100, true);
		Engine.Frame();
		Assert.Equal("FirstScene", Engine.LoadedLevel);
		Engine.PrefsPath = prefs;
		Assert.Equal(points + 30050, PlayerPrefs.GetInt("points"));
		Assert.Equal("1", PlayerPrefs.GetString("achievements").Split('|')[9]);
	}
}
