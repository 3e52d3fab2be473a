using System;
using System.IO;
using UnityEngine;

/// <summary>Drives the example's game scene as a player and the engine would.</summary>
static class Play
{
	// Each test's run repeats: Random starts from the same seed at every start.
	static Play() { Engine.Seed = 7; }

	public static string FreshPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "game-prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	}

	/// <summary>A prefs file with saved progress at the wave given, past the tutorial.</summary>
	public static string SavedPrefs(int difficulty, int wave, int points = 0, float life = 50, float regen = 0.5f)
	{
		string path = FreshPrefs();
		Engine.PrefsPath = path;
		PlayerPrefs.SetFloat("life", life); PlayerPrefs.SetFloat("Maxlife", System.Math.Max(life, 50));
		PlayerPrefs.SetInt("bubbleNumber", 1); PlayerPrefs.SetInt("bubbledEnemys", 2);
		PlayerPrefs.SetInt("points", points); PlayerPrefs.SetInt(difficulty + "wave", wave);
		PlayerPrefs.SetFloat("FanTime", 1.3f); PlayerPrefs.SetFloat("FridgeTime", 2f);
		PlayerPrefs.SetInt("numberRitnutih", 5); PlayerPrefs.SetFloat("regen", regen);
		PlayerPrefs.SetInt("PassedTutorail", 1);
		PlayerPrefs.Save();
		return path;
	}

	public static readonly Vector3 FridgeButton = new Vector3(20, 20, 0), FanButton = new Vector3(22, 20, 0), BlenderButton = new Vector3(24, 20, 0);

	/// <summary>The power buttons on their layer, as the scene places them.</summary>
	public static void PowerButtons()
	{
		Player.Button("dugme frizider", FridgeButton, 17);
		Player.Button("dugme duvaljka", FanButton, 17);
		Player.Button("dugme blender", BlenderButton, 17);
	}

	/// <summary>
	/// Plays the tutorial from its first enemy: traps and blends it, then fires the blender, the fan
	/// and the fridge, each on its own step's board; after each step it hands over the step reached.
	/// </summary>
	public static void Tutorial(script game, Action<int> step)
	{
		PowerButtons();
		GameObject orange = (GameObject)game.objects[0];
		Player.Loop(orange.transform.position, 1.5f);
		Player.Enter(GameObject.Find("bubble(Clone)"), "BlenderTop");
		Player.Enter(orange, "BlenderBotom");
		Engine.Run(0.5f);
		step(1);
		Player.Click(BlenderButton);
		Engine.Run(3f);
		step(2);
		Player.Click(FanButton);
		Engine.Run(4f);
		step(3);
		Player.Click(FridgeButton);
		Engine.Run(4.5f);
	}

	public static script Start(string prefs, int difficulty, float seconds = 2f)
	{
		script game = Program.LoadGameScene(prefs, difficulty);
		Engine.Run(seconds);
		return game;
	}
}

/// <summary>Input and engine events, in world coordinates of the play plane.</summary>
static class Player
{
	/// <summary>The screen point the main camera shows the world point at.</summary>
	public static Vector2 Screen(Vector3 world)
	{
		Camera camera = Camera.mainCamera;
		Vector3 eye = camera.transform.position;
		return new Vector2(((world.x - eye.x) / (camera.orthographicSize * camera.aspect) + 1) / 2 * UnityEngine.Screen.width,
			((world.y - eye.y) / camera.orthographicSize + 1) / 2 * UnityEngine.Screen.height);
	}

	public static void Pointer(Vector3 world, bool held)
	{
		Vector2 point = Screen(world);
		Engine.SetMouse(point.x, point.y, held);
	}

	/// <summary>Escape pressed in one frame and let go in the next.</summary>
	public static void Escape()
	{
		Engine.SetKey(KeyCode.Escape, true);
		Engine.Frame();
		Engine.SetKey(KeyCode.Escape, false);
		Engine.Frame();
	}

	public static void Press(Vector3 world) { Pointer(world, true); Engine.Frame(); }
	public static void Release(Vector3 world) { Pointer(world, false); Engine.Frame(); }
	public static void Click(Vector3 world) { Press(world); Release(world); }

	/// <summary>Presses on the loop's start, drags once around the circle over some frames and releases.</summary>
	public static void Loop(Vector3 center, float radius)
	{
		for (int i = 0; i <= 30; i++)
		{
			double angle = 2 * System.Math.PI * i / 30;
			Pointer(center + new Vector3((float)System.Math.Cos(angle), (float)System.Math.Sin(angle), 0) * radius, true);
			Engine.Frame();
		}
		Release(center + new Vector3(radius, 0, 0));
	}

	/// <summary>Places a button as the scene would: at a point, sized, on a layer, with its collider.</summary>
	public static GameObject Button(string name, Vector3 position, int layer)
	{
		GameObject button = GameObject.Find(name);
		button.transform.position = position;
		button.transform.localScale = new Vector3(1, 1, 1);
		button.layer = layer;
		button.collider.enabled = true;
		return button;
	}

	/// <summary>The engine's trigger event, from the zone of that name.</summary>
	public static void Enter(GameObject body, string zone)
	{
		Engine.Send(body, "OnTriggerEnter", GameObject.Find(zone).collider);
	}

	/// <summary>An enemy made from the scene's prefab as Spawn makes one, on the board.</summary>
	public static GameObject Add(script game, GameObject prefab, Vector3 position)
	{
		prefab.transform.position = position;
		var enemy = (GameObject)UnityEngine.Object.Instantiate(prefab);
		game.objects.Add(enemy);
		return enemy;
	}
}
