using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static readonly string[] Upgrades = { "UpgradeBubble", "UpgradeFruit", "UpgradeKlima", "UpgradeFridge", "UpgradeMaxHP", "UpgradeRegen", "UpgradeBlender", "UpgradeRepair", "UpgradeContinue" };

	/// <summary>The shop's buttons on their layer, and the dialogs' on one the menus' raycast hits.</summary>
	static void Buttons()
	{
		for (int i = 0; i < Upgrades.Length; i++) Player.Button(Upgrades[i], Spot(i), 17);
		string[] dialog = { "YES", "No", "YES2", "Rate", "CloseRate" };
		for (int i = 0; i < dialog.Length; i++) Player.Button(dialog[i], Spot(20 + i), 18);
	}

	static Vector3 Spot(int i) { return new Vector3(30 + 2 * i, 30, 0); }
	static void Buy(string name) { Player.Click(Spot(System.Array.IndexOf(Upgrades, name))); }
	static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }

	[Fact]
	public void EachUpgradeTakesItsPriceAndRaisesItsStatAndContinueSavesAndStartsTheWave()
	{
		string prefs = Play.SavedPrefs(1, 2, 10000, 40);
		script game = Play.Start(prefs, 1);
		Buttons();
		foreach (string upgrade in Upgrades.Take(8)) Buy(upgrade);
		// 100 + 500 + 500 + 250 + 250 + 250 + 250 + 20, and 50 for the third upgrade's achievement.
		Assert.Equal(10000 - 2120 + 50, game.points);
		// The seven upgrades count toward the achievement, the repair does not.
		Assert.Equal(7, Loading.achievements[2]);
		Engine.Frame();
		Assert.Equal("2 +1", Text("UpgradeBubbleText2"));
		Assert.Equal(3, game.bubbledEnemys);
		Assert.Equal(1.6f, game.FanTime, 4);
		Assert.Equal(2.4f, game.FridgeTime, 4);
		Assert.Equal(55f, game.Maxlife);
		Assert.Equal("0.7/s +0.2", Text("UpgradeRegenText2"));
		Assert.Equal(6, game.numberRitnutih);
		Assert.Equal(50f, game.life);
		Assert.Null(game.objects);

		Buy("UpgradeContinue");
		Engine.Run(1f);
		Assert.NotEmpty(game.objects);
		Engine.PrefsPath = prefs;
		Assert.Equal(3, PlayerPrefs.GetInt("bubbledEnemys"));
		Assert.Equal(55f, PlayerPrefs.GetFloat("Maxlife"));
		Assert.Equal(10000 - 2120 + 50, PlayerPrefs.GetInt("points"));
	}

	[Fact]
	public void TheShopAnswersOnlyWhatThePlayerCanDo()
	{
		// Right after the tutorial, only the bubble upgrade answers until it is bought.
		script game = Play.Start(Play.FreshPrefs(), 1);
		Play.Tutorial(game, step => { });
		foreach (GameObject fruit in game.objects.Cast<GameObject>().ToList()) Player.Enter(fruit, "BlenderBotom");
		Engine.Run(1f);
		// A new game's coins are what the tutorial and wave 1 earned: enough for the first bubble.
		int coins = game.points;
		Assert.InRange(coins, 100, 499);
		Buttons();
		Buy("UpgradeFruit");
		Assert.Equal("", Text("SomeText1"));
		Buy("UpgradeBubble");
		Assert.Equal(coins - 100, game.points);
		Buy("UpgradeFruit");
		Assert.Equal("You need at least 500 coins\nto upgrade your Bubble size. ", Text("SomeText1"));
		Assert.Equal(1, PlayerPrefs.GetInt("PassedTutorail"));

		// Too few points: each dialog says what is needed and nothing changes; YES closes it.
		game = Play.Start(Play.SavedPrefs(1, 2, 265, 40), 1);
		Buttons();
		Buy("UpgradeFruit");
		Assert.Equal("You need at least 500 coins\nto upgrade your Bubble size. ", Text("SomeText1"));
		Assert.Equal(2, game.bubbledEnemys);
		Assert.Equal(265, game.points);
		Player.Press(Spot(20));
		Assert.Equal(new Vector3(0.9f, 0.9f, 1f), GameObject.Find("YES").transform.localScale);
		Player.Release(Spot(20));
		Buy("UpgradeFridge");
		Assert.Equal(2.4f, game.FridgeTime, 4);
		Assert.Equal(15, game.points);
		Buy("UpgradeRepair");
		Assert.Equal("You need at least 20 coins\nto repair your Blender.", Text("SomeText1"));
	}
}
