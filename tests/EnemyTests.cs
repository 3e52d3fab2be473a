using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>Wave 1 at difficulty 1 with 200 of life and no regeneration, so each strike shows whole.</summary>
	static script Board() { return Play.Start(Play.SavedPrefs(1, 1, 0, 200, 0f), 1); }

	/// <summary>
	/// Places the prefab at (x, 3, 0) and runs one frame before handing it back, so the caller gets
	/// the enemy after a frame has passed.
	/// </summary>
	static GameObject Enemy(script game, GameObject prefab, float x = 0)
	{
		GameObject e = Player.Add(game, prefab, new Vector3(x, 3, 0));
		Engine.Frame();
		return e;
	}

	/// <summary>
	/// Reads the mesh of a named scene object. Each caught enemy's look is compared against this
	/// reference.
	/// </summary>
	static Mesh Look(string name) { return GameObject.Find(name).GetComponent<MeshFilter>().mesh; }

	[Fact]
	public void MeleeEnemiesWalkStrikeEveryTwoSecondsAndStopWhenCaught()
	{
		script game = Board();
		// Each kind's damage, points, speed range and caught look at wave 1, difficulty 1.
		var kinds = new (GameObject prefab, float dmg, int points, float speed, float spread, string caught)[]
		{
			(game.Regular, 1, 10, 3, 0.3f, "narandza uhvacena"), (game.Regular2, 1, 10, 3, 0.3f, "jabuka uhvacena"),
			(game.Rusher, 1, 12, 4, 0.4f, "limun uhvacen"), (game.Rusher2, 2, 15, 4, 0.4f, "banana uhvacena"),
			(game.Lubenica, 5, 15, 2.3f, 0.3f, "lubenica uhvacena"), (game.Boss, 75, 20000, 2, 0, null),
		};
		// The Boss row has no caught look, so for the Boss the loop stops after the strike checks.
		foreach (var kind in kinds)
		{
			GameObject e = Enemy(game, kind.prefab);
			enemy script = e.GetComponent<enemy>();
			Assert.Equal(kind.dmg, script.retnDmg());
			Assert.Equal(kind.points, script.pointValue);
			Assert.InRange(script.speed, kind.speed, kind.speed + kind.spread);

			Player.Enter(e, "pod");
			float x = e.transform.position.x;
			Engine.Run(1f);
			// Once on pod, the enemy moves speed units along x per second, checked to three
			// decimals. For example, with speed 3.2, x goes from 0 to 3.2 in one second of Run.
			Assert.Equal(x + script.speed, e.transform.position.x, 3);

			float life = game.life;
			Player.Enter(e, "zonaEnemys");
			// One strike has landed 1.6 s after entering zonaEnemys and a second one 2 s later.
			// For the Boss, with 75 damage, life goes 200 → 125 → 50.
			Engine.Run(1.6f);
			Assert.Equal(life - kind.dmg, game.life);
			Engine.Run(2f);
			Assert.Equal(life - 2 * kind.dmg, game.life);
			// Life goes back to 200 so the next kind's strikes and the caught check below start
			// from the same base.
			game.life = 200;
			if (kind.caught == null) continue;

			// Looping around the enemy for 1 s catches it. Its first grandchild's mesh then
			// matches the kind's caught look, and it neither strikes nor moves for the next 2 s.
			Player.Loop(e.transform.position, 1f);
			Assert.True(script.caught);
			Assert.Equal(Look(kind.caught), e.transform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh);
			x = e.transform.position.x;
			Engine.Run(2f);
			Assert.Equal(200f, game.life);
			Assert.Equal(x, e.transform.position.x);
		}
	}

	[Fact]
	public void ShootersStopToFireAndTheirShotsHurtTheBlenderButANutsDoesNot()
	{
		script game = Board();
		foreach (GameObject prefab in new[] { game.Shooter, game.Letac })
		{
			GameObject e = Enemy(game, prefab);
			Player.Enter(e, "pod");
			Player.Enter(e, "ShootZone");
			// After 6.1 s in ShootZone the shooter is firing: shoot is set, its first child's
			// emitter holds particles, and its x no longer changes.
			Engine.Run(6.1f);
			Assert.True(e.GetComponent<enemy>().shoot);
			Assert.True(e.transform.GetChild(0).particleEmitter.particleCount > 0);
			float x = e.transform.position.x;
			Engine.Run(1f);
			Assert.Equal(x, e.transform.position.x);

			float life = game.life;
			// Feeds the shooter's first child to zona's OnParticleCollision as the colliding
			// object. Life drops by exactly the shooter's retnDmg.
			Engine.Send(GameObject.Find("zona"), "OnParticleCollision", e.transform.GetChild(0).gameObject);
			Assert.Equal(life - e.GetComponent<enemy>().retnDmg(), game.life);
		}
		float before = game.life;
		GameObject nut = Enemy(game, game.Orah);
		// The nut's shot is renamed before the same collision is sent, and life must stay as it
		// was.
		nut.transform.GetChild(0).name = "Orah shot";
		Engine.Send(GameObject.Find("zona"), "OnParticleCollision", nut.transform.GetChild(0).gameObject);
		Assert.Equal(before, game.life);
	}

	[Fact]
	public void ANutTurnsBackAtTheBlenderInsteadOfStriking()
	{
		script game = Board();
		GameObject nut = Enemy(game, game.Orah);
		Player.Enter(nut, "pod");
		Engine.Run(0.5f);
		float x = nut.transform.position.x;
		Player.Enter(nut, "zonaEnemys");
		Engine.Run(3f);
		// After 3 s in zonaEnemys, the nut's x is below where it was when it entered, and life is
		// still 200.
		Assert.True(nut.transform.position.x < x);
		Assert.Equal(200f, game.life);
	}

	[Fact]
	public void ATomatoJumpsAndExplodesOnceAtTheBlender()
	{
		script game = Board();
		GameObject tomato = Enemy(game, game.Paradajz);
		Player.Enter(tomato, "pod");
		Engine.Run(10f);
		// After 10 s on pod the tomato is in the air: its upward velocity is between 7 and 15 and
		// pod is false.
		Assert.InRange(tomato.rigidbody.velocity.y, 7, 15);
		Assert.False(tomato.GetComponent<enemy>().pod);

		// Frozen and thawed, it still jumps on one loop: never twice within 0.8 s (a wait of
		// 0.4 to 0.7 s, then 0.4 s crouched).
		Play.PowerButtons();
		tomato.transform.position = new Vector3(-10, 3, 0);
		Player.Enter(tomato, "pod");
		// The fridge button is clicked with the tomato on pod. The test treats its first child's
		// enabled renderer as the sign it is frozen.
		Player.Click(Play.FridgeButton);
		Assert.True(tomato.transform.GetChild(0).renderer.enabled);
		Engine.Run(4f);
		float jumped = 0;
		// Over 1200 frames, each frame where pod is false counts as a jump. That jump must come at
		// least 0.8 s after the previous one; putting the tomato back on pod lets it jump again.
		for (int frame = 0; frame < 1200; frame++)
		{
			Engine.Frame();
			if (tomato.GetComponent<enemy>().pod) continue;
			Assert.InRange(Time.time - jumped, 0.8f, 100f);
			jumped = Time.time;
			Player.Enter(tomato, "pod");
		}
		Assert.True(jumped > 0);

		Player.Enter(tomato, "pod");
		int total = game.numberTotal;
		Player.Enter(tomato, "zonaEnemysEnd");
		// At 2.9 s in zonaEnemysEnd nothing has happened yet; by 3.1 s the blast has taken 200 to
		// 187. numberTotal drops by one in the same span.
		Engine.Run(2.9f);
		Assert.Equal(200f, game.life);
		Engine.Run(0.2f);
		// The explosion's damage at wave 1, difficulty 1: (int)(10 / 0.75).
		Assert.Equal(187f, game.life);
		Assert.Equal(total - 1, game.numberTotal);
		// The exploded tomato still exists 9.7 s after entering the zone and is gone by 9.9 s.
		// Life stays at 187, so there is no second blast.
		Engine.Run(6.8f);
		Assert.True(tomato);
		Engine.Run(0.2f);
		Assert.False(tomato);
		Assert.Equal(187f, game.life);

		// The destroyed tomato stays listed: the count of remaining enemies and game over pass it.
		GameObject after = Enemy(game, game.Regular);
		Engine.Run(2f);
		// ReduceHP by 200 empties life. A frame later the new Regular enemy reports caught, and no
		// MissingReferenceException has been logged.
		game.SendMessage("ReduceHP", 200f);
		Engine.Frame();
		Assert.True(after.GetComponent<enemy>().caught);
		Assert.DoesNotContain(Engine.Log, line => line.Contains("MissingReferenceException"));
	}

	[Fact]
	public void IceStopsTheBossesStrikesForAWhileAndDamageTakesIt()
	{
		script game = Board();
		GameObject boss = Enemy(game, game.Boss);
		Player.Enter(boss, "pod");
		Player.Enter(boss, "zonaEnemys");
		Engine.Run(1.6f);
		// One Boss strike of 75 takes life from 200 to 125.
		Assert.Equal(125f, game.life);
		var ice = new GameObject("ice shot") { tag = "Ice" };
		Engine.Send(boss, "OnParticleCollision", ice);
		// After the Ice-tagged hit no strike lands in the next 4 s, but one lands within 2 s after
		// that, taking life to 50.
		Engine.Run(4f);
		Assert.Equal(125f, game.life);
		Engine.Run(2f);
		Assert.Equal(50f, game.life);

		int points = game.points;
		Engine.Send(boss, "OnParticleCollision", new GameObject("fire shot") { tag = "Damage" });
		// A Damage-tagged hit awards the Boss's 20000 points at once and removes it from
		// game.objects. The object itself is gone only after the next frame.
		Assert.Equal(points + 20000, game.points);
		Assert.DoesNotContain(boss, game.objects.Cast<GameObject>());
		Engine.Frame();
		Assert.False(boss);
	}

	[Fact]
	public void ABubbleLeavingTheBoardBurstsButInTheTutorialComesBackAndTheFrontStopsAHeldOne()
	{
		script game = Play.Start(Play.SavedPrefs(1, 1), 1);
		GameObject orange = (GameObject)game.objects[0];
		orange.transform.position = new Vector3(0, 3, 0);
		Player.Loop(orange.transform.position, 1f);
		GameObject bubble = GameObject.Find("bubble(Clone)");
		Player.Press(bubble.transform.position);
		Player.Enter(bubble, "zonaFront");
		// Held by the press while in zonaFront, the bubble gets velocity (-7, 6, 0) and gravity.
		Assert.Equal(new Vector3(-7, 6, 0), bubble.rigidbody.velocity);
		Assert.True(bubble.rigidbody.useGravity);
		Player.Release(bubble.transform.position);
		// Released and moved to x = -31, the bubble is gone within two frames, and the orange no
		// longer has a parent.
		bubble.transform.position = new Vector3(-31, 3, 0);
		Engine.Frame();
		Engine.Frame();
		Assert.False(bubble);
		Assert.Null(orange.transform.parent);

		// With fresh prefs the same bubble at -31 is still alive 9 s later and sits at (-5, 6, 0).
		game = Play.Start(Play.FreshPrefs(), 1);
		orange = (GameObject)game.objects[0];
		Player.Loop(orange.transform.position, 1.5f);
		bubble = GameObject.Find("bubble(Clone)");
		bubble.transform.position = new Vector3(-31, 3, 0);
		Engine.Run(9f);
		Assert.True(bubble);
		Assert.Equal(new Vector3(-5, 6, 0), bubble.transform.position);
	}
}
