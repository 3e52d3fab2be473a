using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the host's part, as the engine would with the game scene. It builds the
/// scene's start objects, then runs frames at 60 a second of game time and prints the game's log.
/// Usage: example [seconds, default 30] [difficulty 1-4, default 1] [prefs file]
/// </summary>
public static class Program
{
	// The enemy and bubble prefabs: script's field, the prefab's name, the script it carries.
	static readonly Dictionary<string, (string name, Type script)> Prefabs = new Dictionary<string, (string, Type)>
	{
		{ "Regular", ("RegularNa", typeof(regular)) }, { "Regular2", ("Regular", typeof(regular2)) },
		{ "Rusher", ("RusherLi", typeof(rusher)) }, { "Rusher2", ("Rusher", typeof(rusher2)) },
		{ "Shooter", ("Shooter", typeof(shooter)) }, { "Letac", ("letac", typeof(letac)) },
		{ "Lubenica", ("lubenica", typeof(Lubenica)) }, { "Paradajz", ("Paradajz", typeof(paradajz)) },
		{ "Orah", ("OrahPrefab", typeof(orah)) }, { "Boss", ("Boss", typeof(Boss)) },
		{ "bubble", ("bubble", typeof(bubbleScript)) }, { "BubbleParts", ("BubbleParts", null) },
	};

	public static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 30f;
		int difficulty = args.Length > 1 ? int.Parse(args[1]) : 1;
		string prefs = args.Length > 2 ? args[2] : Environment.GetEnvironmentVariable("GAME_PREFS")
			?? Path.Combine(AppContext.BaseDirectory, "prefs.txt");
		Engine.Echo = Console.Out;
		script camera = LoadGameScene(prefs, difficulty);
		for (float t = 0; t < seconds && Engine.LoadedLevel == null && !Engine.QuitRequested; t += Engine.FrameSeconds)
			Engine.Frame();
		Console.WriteLine("wave " + script.wave + ", life " + camera.life + "/" + camera.Maxlife + ", points " + camera.points
			+ ", enemies " + (camera.objects == null ? 0 : camera.objects.Count));
		return 0;
	}

	/// <summary>
	/// Starts the game scene on a prefs file, at the difficulty the menu scene would have stored,
	/// and creates its start objects as the scene would. Returns the camera's script.
	/// </summary>
	public static script LoadGameScene(string prefsPath, int difficulty)
	{
		Engine.Clear();
		Engine.PrefsPath = prefsPath;
		PlayerPrefs.SetInt("difficulty", difficulty);
		// At each start the first scene's loader reads the settings and achievements from the prefs.
		Loading.Load();
		script game = null;
		Engine.LoadScene(() =>
		{
			var camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<Camera>();
			game = camera.AddComponent<script>();
			foreach (FieldInfo field in typeof(script).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.FieldType != typeof(GameObject)) continue;
				if (!Prefabs.TryGetValue(field.Name, out var prefab))
				{
					field.SetValue(game, new GameObject(field.Name));
					continue;
				}
				GameObject asset = Engine.Prefab(prefab.name);
				if (prefab.script != null) asset.AddComponent(prefab.script);
				if (prefab.script != null && prefab.script.IsSubclassOf(typeof(enemy))) asset.AddComponent<Rigidbody>();
				// The bubble prefab lies on the bubbles' layer, with its collider.
				if (field.Name == "bubble") { asset.layer = 20; asset.AddComponent<Collider>(); }
				field.SetValue(game, asset);
			}
			// The juice gauge scales the pivot that holds the juice.
			new GameObject("Juice").transform.parent = new GameObject("Juice pivot").transform;
			new GameObject("StartUpGameObject").AddComponent<StartUpGameObject>();
			GameObject startUpPrefab = Engine.Prefab("StartUpGameObject");
			startUpPrefab.AddComponent<startUp>();
			UnityEngine.Object.Instantiate(startUpPrefab);
			var readout = new GameObject("HUDFPS");
			readout.AddComponent<GUIText>();
			readout.AddComponent<HUDFPS>();
			new GameObject("text").AddComponent<text>();
			new GameObject("tutorijal").AddComponent<tutorijal>();
			new GameObject("zona").AddComponent<zona>();
			new GameObject("RealLoading").AddComponent<RealLoading>();
		});
		return game;
	}
}
