/*
 * Checks the three power buttons: the fridge, the fan and the blender. Each test loads saved wave
 * 1, places the buttons with Play.PowerButtons and sets enemies on the floor at chosen x values.
 * It then clicks a button, runs time and checks the ice overlays, the positions, the velocities
 * and the script's flags. The durations come from SavedPrefs: FridgeTime 2, FanTime 1.3 and
 * numberRitnutih 5.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerTests
{

	/// <summary>Enemies of the wave moved to the floor at the x given, walking toward the blender; their
	/// ice overlay (child 1) hidden, as in the prefab.</summary>
	static GameObject[] OnFloor(script game, params float[] xs)
	{
		var enemies = game.objects.Cast<GameObject>().Take(xs.Length).ToArray();
		for (int i = 0; i < xs.Length; i++)
		{
			enemies[i].transform.position = new Vector3(xs[i], 3, 0);
			enemies[i].transform.GetChild(1).renderer.enabled = false;
			// The "pod" trigger makes each enemy count as landed.
			Player.Enter(enemies[i], "pod");
		}
		return enemies;
	}

	/// <summary>
	/// An enemy counts as frozen while its child 1 renderer is enabled.
	/// </summary>
	static bool Iced(GameObject e) { return e.transform.GetChild(1).renderer.enabled; }

	[Fact]
	public void TheFridgeFreezesTheEnemiesOnTheLeftOncePerWaveEvenWithAnExplodedTomatoAround()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		Play.PowerButtons();
		GameObject tomato = Player.Add(game, game.Paradajz, new Vector3(-20, 3, 0));
		Engine.Frame();
		// After 10.5 seconds the tomato is destroyed but still listed in game.objects. The fridge
		// click below has to cope with that dead entry.
		Player.Enter(tomato, "zonaEnemysEnd");
		Engine.Run(10.5f);
		Assert.False(tomato);
		Assert.Contains(tomato, game.objects.Cast<GameObject>());

		// Only the enemy at x = -6 is on the fridge's side. The enemy at 0 stays unfrozen.
		GameObject[] e = OnFloor(game, -6, 0);
		Player.Click(Play.FridgeButton);
		float x = e[0].transform.position.x;
		Engine.Run(1f);
		Assert.True(Iced(e[0]));
		Assert.False(Iced(e[1]));
		Assert.Equal(x, e[0].transform.position.x);
		Assert.True(GameObject.Find("freeze").audio.isPlaying);

		// At 2.5 seconds the 2-second freeze has ended, and the enemy walks on along with its
		// effects.
		Engine.Run(1.5f);
		Assert.False(Iced(e[0]));
		Assert.True(e[0].transform.position.x > x);
		Assert.False(GameObject.Find("freeze").audio.isPlaying);
		Assert.False(GameObject.Find("led partikli").particleSystem.isPlaying);

		// A second click in the same wave freezes nothing.
		Player.Click(Play.FridgeButton);
		Engine.Run(0.5f);
		Assert.False(Iced(e[0]));
		Assert.False(GameObject.Find("led partikli").particleSystem.isPlaying);
	}

	[Fact]
	public void TheFanBlowsTheFreeEnemiesBackForItsTime()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		Play.PowerButtons();
		GameObject[] e = OnFloor(game, 0);
		Player.Click(Play.FanButton);
		Assert.True(game.FanOn);
		Engine.Run(1f);
		Assert.True(e[0].transform.position.x < -1);
		// At 1.5 seconds the 1.3-second FanTime is over.
		Engine.Run(0.5f);
		Assert.False(game.FanOn);
	}

	[Fact]
	public void TheBlenderKicksTheNearEnemiesUpToItsLimit()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		Play.PowerButtons();
		GameObject[] e = game.objects.Cast<GameObject>().ToArray();
		GameObject far = e[0];
		far.transform.position = new Vector3(-4, 3, 0);
		// Six enemies go at x = -1.7 up to -0.2, adding Regular ones when the wave is short. The
		// far enemy at -4 should not be reached.
		for (int i = 1; i < 7; i++)
		{
			GameObject near = i < e.Length ? e[i] : Player.Add(game, game.Regular, Vector3.zero);
			near.transform.position = new Vector3(-2 + i * 0.3f, 3, 0);
		}
		Engine.Frame();
		Player.Click(Play.BlenderButton);
		// Thrown means an upward speed of at least 10, and the count must equal numberRitnutih.
		var thrown = game.objects.Cast<GameObject>().Where(x => x.rigidbody.velocity.y >= 10).ToList();
		Assert.Equal(game.numberRitnutih, thrown.Count);
		Assert.DoesNotContain(far, thrown);
	}

	[Fact]
	public void TheTutorialTeachesTrappingBlendingAndEachPowerThenStartsWaveOne()
	{
		script game = Play.Start(Play.FreshPrefs(), 1);
		// Each step's board: the blender's four enemies, the fan's three, the fridge's three.
		int[] board = { 0, 4, 3, 3 };
		Play.Tutorial(game, step =>
		{
			Assert.Equal(step, game.tutorialNumb);
			Assert.Equal(board[step], game.objects.Count);
		});
		Assert.Equal(4, game.tutorialNumb);
		Assert.Equal(1, script.wave);
		Assert.InRange(game.objects.Count, 4, 5);
	}
}
