/*
 * Runs the game scene through the Play and Player helpers. Each test starts from saved progress at
 * wave 1, difficulty 1, moves the wave's enemies into place, draws loops, drags or trigger events,
 * steps the engine and then checks the script's fields and the scene's objects. Place, Trap and
 * Trapped share one layout: two enemies at (0, 3) and (1, 3), which Trap's loop encloses, so the
 * bubble tests call them in that order. Bubble finds its target by name, so these tests expect
 * only one bubble at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Takes the first positions.Length enemies in game.objects order. If the wave has fewer
	/// enemies, the array is shorter and indexing past its end throws.
	/// </summary>
	static GameObject[] Place(script game, params Vector3[] positions)
	{
		var enemies = game.objects.Cast<GameObject>().Take(positions.Length).ToArray();
		for (int i = 0; i < positions.Length; i++) enemies[i].transform.position = positions[i];
		return enemies;
	}

	/// <summary>
	/// GameObject.Find returns null once the bubble is destroyed, so tests that check a burst keep
	/// their own reference.
	/// </summary>
	static GameObject Bubble() { return GameObject.Find("bubble(Clone)"); }

	[Fact]
	public void LoopTrapsTheEnemiesInsideUpToTheBubblesRoom()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		// The loop drawn below has radius 2 around (1, 2.5). It encloses (0, 3), (1, 3) and (1,
		// 2), at distances of about 1.12, 0.5 and 0.5, and leaves out (6, 3), about 5 away.
		GameObject[] e = Place(game, new Vector3(0, 3, 0), new Vector3(1, 3, 0), new Vector3(1, 2, 0), new Vector3(6, 3, 0));
		// A plain click, without a loop, makes no bubble.
		Player.Click(new Vector3(3, 0, 0));
		Assert.Equal(0, game.existingBubbles);

		Player.Loop(new Vector3(1, 2.5f, 0), 2f);
		Assert.Equal(1, game.existingBubbles);
		Transform holder = Bubble().transform.GetChild(0);
		// SavedPrefs gives bubbledEnemys 2, so only two of the three enclosed enemies fit.
		Assert.Equal(2, e.Take(3).Count(x => x.transform.parent == holder && x.GetComponent<enemy>().caught));
		Assert.Null(e[3].transform.parent);
		Assert.False(e[3].GetComponent<enemy>().caught);

		// A watermelon takes three places: after two oranges, four places have no room for it.
		game = Play.Start(Play.SavedPrefs(1, 1), 1);
		// Sets the bubble's room on the script directly, replacing the 2 from the prefs.
		game.bubbledEnemys = 4;
		e = Place(game, new Vector3(0, 3, 0), new Vector3(1, 3, 0));
		GameObject melon = Player.Add(game, game.Lubenica, new Vector3(0.5f, 2, 0));
		// Lets the added enemy run a frame before the loop is drawn.
		Engine.Frame();
		Player.Loop(new Vector3(0.5f, 2.5f, 0), 2f);
		holder = Bubble().transform.GetChild(0);
		Assert.All(e, x => Assert.Equal(holder, x.transform.parent));
		Assert.Null(melon.transform.parent);
	}

	/// <summary>A loop around (0..1, 3).</summary>
	static GameObject Trap()
	{
		// Both Trapped positions lie 0.5 from the center, well inside the 1.8 radius.
		Player.Loop(new Vector3(0.5f, 3, 0), 1.8f);
		return Bubble();
	}

	/// <summary>
	/// Needs room for two enemies, which SavedPrefs' bubbledEnemys of 2 gives.
	/// </summary>
	static GameObject[] Trapped(script game)
	{
		GameObject[] e = Place(game, new Vector3(0, 3, 0), new Vector3(1, 3, 0));
		Trap();
		return e;
	}

	[Fact]
	public void AnIdleBubbleBurstsAndFreesItsEnemies()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		GameObject[] e = Trapped(game);
		GameObject bubble = Bubble();
		Vector3 velocity = bubble.rigidbody.velocity;
		// A bubble in the front zone that nobody holds keeps flying.
		Player.Enter(bubble, "zonaFront");
		Assert.Equal(velocity, bubble.rigidbody.velocity);

		// The burst comes between 7.5 and 8.5 seconds after the trap. Assert.True(bubble) uses
		// UnityEngine.Object's bool conversion, which turns false once the object is destroyed.
		Engine.Run(7.5f);
		Assert.True(bubble);
		Engine.Run(1f);
		Assert.False(bubble);
		Assert.Equal(0, game.existingBubbles);
		foreach (GameObject orange in e)
		{
			Assert.Null(orange.transform.parent);
			Assert.False(orange.GetComponent<enemy>().caught);
			// A freed enemy goes back to only the Z-position and rotation freezes.
			Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation, orange.GetComponent<Rigidbody>().constraints);
		}
	}

	[Fact]
	public void AHeldBubbleFollowsThePointerAndLeavesWithTheFlick()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		Trapped(game);
		GameObject bubble = Bubble();
		Vector3 start = bubble.transform.position;
		Player.Press(start);
		Vector3 target = new Vector3(start.x - 3, start.y + 1, 0);
		// Twenty frames with the pointer held at the target bring the grabbed bubble within 0.1 of
		// it.
		for (int i = 0; i < 20; i++) { Player.Pointer(target, true); Engine.Frame(); }
		Assert.True(Vector3.Distance(target, bubble.transform.position) < 0.1f);

		// The touch delta (12, -6) is expected to come out as a velocity of (10, -5) on release,
		// with gravity switched on.
		Engine.SetTouch(TouchPhase.Moved, new Vector2(12, -6));
		Player.Release(target);
		Assert.Equal(new Vector3(10, -5, 0), bubble.rigidbody.velocity);
		Assert.True(bubble.rigidbody.useGravity);
	}

	[Fact]
	public void ALongShotIntoTheBlenderScoresItsFruitAndANutCostsLife()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		Engine.Run(5f);
		GameObject orange = Place(game, new Vector3(0, 3, 0))[0];
		// With room for 2, the orange and the Orah enemy both end up in the bubble.
		GameObject nut = Player.Add(game, game.Orah, new Vector3(1, 3, 0));
		Engine.Frame();
		GameObject bubble = Trap();
		Player.Press(bubble.transform.position);
		for (int i = 0; i < 40; i++) { Player.Pointer(new Vector3(-12, 3, 0), true); Engine.Frame(); }
		Engine.SetTouch(TouchPhase.Moved, new Vector2(12, 6));
		Player.Release(new Vector3(-12, 3, 0));
		// Takes a snapshot of the values before the blender hit, for the deltas checked below.
		int points = game.points, total = game.numberTotal;
		float life = game.life;

		// The bubble reaching BlenderTop scores 20 and releases both enemies.
		Player.Enter(bubble, "BlenderTop");
		Assert.Equal(points + 20, game.points);
		Assert.Null(orange.transform.parent);
		Assert.Null(nut.transform.parent);
		Player.Enter(orange, "BlenderBotom");
		Player.Enter(nut, "BlenderBotom");
		// The orange scores its pointValue at BlenderBotom. The Orah enemy instead costs 10 life
		// and lowers numberTotal by one, and both are removed from game.objects.
		Assert.Equal(points + 20 + orange.GetComponent<enemy>().pointValue, game.points);
		Assert.Equal(life - 10, game.life);
		Assert.Equal(total - 1, game.numberTotal);
		Assert.DoesNotContain(orange, game.objects.Cast<GameObject>());
		Assert.DoesNotContain(nut, game.objects.Cast<GameObject>());
		Engine.Run(0.5f);
		Assert.False(orange);
		Assert.False(nut);
		Assert.True(GameObject.Find("Juice pivot").transform.localScale.y > 0);
	}

	static bool Shown(string name) { return GameObject.Find(name).renderer.enabled; }

	[Fact]
	public void DamageLowersLifeAndItsLooksAndAtZeroTheGameIsOver()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		GameObject[] e = game.objects.Cast<GameObject>().Take(2).ToArray();
		foreach (GameObject fruit in e) Player.Enter(fruit, "BlenderBotom");
		Assert.Equal(20, game.points);

		game.SendMessage("ReduceHP", 20f);
		Assert.Equal(30f, game.life);
		// Maxlife is Max(50, 50) = 50, so 30 life gives a bar scale of 30 / 50 = 0.6.
		Assert.Equal(0.6f, GameObject.Find("HealthPivot").transform.localScale.x, 4);
		// Life goes 50 → 30 → 15 → 5, shown by glass stages 2, 3 and 4. The last hit of 100 clamps
		// life at 0.
		Assert.True(Shown("blenderstaklo2") && !Shown("blenderstaklo1") && !Shown("blenderstaklo3") && !Shown("blenderstaklo4"));
		game.SendMessage("ReduceHP", 15f);
		Assert.True(Shown("blenderstaklo3") && !Shown("blenderstaklo2"));
		game.SendMessage("ReduceHP", 10f);
		Assert.True(Shown("blenderstaklo4") && !Shown("blenderstaklo3"));
		game.SendMessage("ReduceHP", 100f);
		Assert.Equal(0f, game.life);

		Engine.Frame();
		// Game over is reported on the next frame, through an Android call with the level number.
		Assert.Contains("KilledOnLevel(1)", Engine.AndroidCalls);
		// The wave began with 0 points: the player keeps 75% of the 20 gained.
		Assert.Equal(15, game.points);
		// Negative damage after game over does not raise life again.
		game.SendMessage("ReduceHP", -30f);
		Engine.Frame();
		Assert.Equal(0f, game.life);
	}

	[Fact]
	public void ReplayAfterGameOverRestartsTheWave()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		var before = game.objects.Cast<GameObject>().ToList();
		game.SendMessage("ReduceHP", 50f);
		Engine.Frame();
		Player.Click(Player.Button("OverReplay", new Vector3(30, 30, 0), 19).transform.position);
		Engine.Run(1f);
		Assert.All(before, x => Assert.False(x));
		Assert.Equal(50f, game.life);
		// Replay destroys the old enemies, restores life to 50 and respawns wave 1's four or five
		// enemies, without loading a level.
		Assert.InRange(game.objects.Count, 4, 5);
		Assert.Null(Engine.LoadedLevel);
	}

	[Fact]
	public void LeavingAfterGameOverSavesAndLoadsTheFirstScene()
	{
		string prefs = Play.SavedPrefs(1, 1);
		script game = Play.Start(prefs, 1);
		// Blending one enemy before the game over is what leads to the saved 7 points checked
		// below.
		Player.Enter(game.objects.Cast<GameObject>().First(), "BlenderBotom");
		game.SendMessage("ReduceHP", 50f);
		Engine.Frame();
		Player.Click(Player.Button("OverMainMenu", new Vector3(30, 30, 0), 19).transform.position);
		Assert.Equal("FirstScene", Engine.LoadedLevel);
		// Points PlayerPrefs back at this test's file before reading the saved values.
		Engine.PrefsPath = prefs;
		Assert.Equal(50f, PlayerPrefs.GetFloat("life"));
		Assert.Equal(7, PlayerPrefs.GetInt("points"));
		Assert.Equal("0|1|0|0|0|0|0|0|0|0", PlayerPrefs.GetString("achievements"));

		game = Play.Start(prefs, 1);
		game.SendMessage("ReduceHP", 50f);
		Engine.Frame();
		Player.Escape();
		Assert.Equal("FirstScene", Engine.LoadedLevel);
		Engine.PrefsPath = prefs;
		Assert.Equal(50f, PlayerPrefs.GetFloat("life"));
		Assert.Equal(1, PlayerPrefs.GetInt("1wave"));
	}

	[Fact]
	public void BlendingTheLastEnemyClearsTheWaveAndContinueStartsTheNext()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		game.SendMessage("ReduceHP", 20f);
		foreach (GameObject fruit in game.objects.Cast<GameObject>().ToList()) Player.Enter(fruit, "BlenderBotom");
		int points = game.points;
		// The expected life includes one frame of the 0.5 per second regen from the prefs.
		float life = game.life + 0.5f * Engine.FrameSeconds;
		Engine.Frame();
		// Clearing every enemy moves the static wave counter to 2 and adds 10 life.
		Assert.Equal(2, script.wave);
		Assert.Equal(life + 10f, game.life, 3);
		// The life bonus, the "First juice" achievement and the juice bonus (2 for a full glass).
		Assert.InRange(game.points - points - (int)life - 50, 0, 2);
		Engine.Run(1f);
		// Within a second the upgrade menu slides in and the board is empty.
		Assert.Equal(-0.5f, GameObject.Find("Meni upgrade").transform.localPosition.x);
		Assert.Empty(game.objects);

		Player.Click(Player.Button("UpgradeContinue", new Vector3(30, 30, 0), 17).transform.position);
		Engine.Run(1f);
		// Wave 2: four or five oranges and apples and two rushers, each drawn from what is left.
		Assert.InRange(game.objects.Count, 6, 7);
		// Each enemy's name starts with Regular or Rusher.
		Assert.All(game.objects.Cast<GameObject>(), x => Assert.Matches("^(Regular|Rusher)", x.name));
	}
}
