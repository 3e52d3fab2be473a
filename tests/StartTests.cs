/*
 * Starts the scene from fresh and from saved prefs. It checks that a fresh start at difficulty 1
 * stays at wave 0 with one tutorial enemy, and that saved wave 1 spawns its enemies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FreshStartAtDifficultyOneRunsTheTutorialAndSavedProgressSpawnsItsWave()
	{
		script game = Play.Start(Play.FreshPrefs(), 1);
		// Fresh prefs leave the wave at 0 with no points, and only the tutorial's single RegularNa
		// enemy.
		Assert.Equal(0, script.wave);
		Assert.Equal(0, game.points);
		GameObject first = Assert.Single(game.objects.Cast<GameObject>());
		Assert.Equal("RegularNa(Clone)", first.name);
		// The enemy is already moving.
		Assert.True(first.GetComponent<enemy>().speed > 0);

		game = Play.Start(Play.SavedPrefs(1, 1), 1);
		Assert.Equal(1, script.wave);
		var enemies = game.objects.Cast<GameObject>().ToList();
		// Spawn's rules for wave 1 at difficulty 1: 4 or 5 oranges and apples, no other kind.
		Assert.InRange(enemies.Count, 4, 5);
		Assert.All(enemies, e => Assert.Contains(e.name, new[] { "RegularNa(Clone)", "Regular(Clone)" }));
		Assert.All(enemies, e => Assert.True(e.GetComponent<enemy>().speed > 0));
	}
}
