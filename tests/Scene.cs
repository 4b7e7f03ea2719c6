// Test helpers: start the game fresh, load a scene through the example's code, act and read back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	/// <summary>The game started as in a fresh run: static fields back to their values at the first start.</summary>
	public static void Start()
	{
		if (initialStatics == null)
		{
			initialStatics = new Dictionary<FieldInfo, object>();
			List<Type> types = new List<Type>(typeof(Constants).Assembly.GetTypes());
			types.Add(typeof(SingeltonBase<GAManager>));
			foreach (Type type in types)
			{
				if (type.ContainsGenericParameters) continue;
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) initialStatics[f] = f.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> f in initialStatics) f.Key.SetValue(null, f.Value);
		Game.Start();
	}

	static Dictionary<FieldInfo, object> initialStatics;

	/// <summary>A fresh engine and game, with this scene loaded and its first frame run.</summary>
	public static void Load(string scene)
	{
		Start();
		Open(scene);
	}

	public static void Open(string scene)
	{
		Host.Load(scene);
		Host.Frame();
	}

	/// <summary>A small scene a test builds, loaded as the engine loads scenes.</summary>
	public static void Small(System.Action build)
	{
		Start();
		Host.Scene("Small", build);
		Open("Small");
	}

	/// <summary>Saves the energy as the given units, the rest coming back at 600 s a unit.</summary>
	public static void SetEnergy(int units)
	{
		PlayerPrefs.SetString("EnergyFullAt", System.DateTime.UtcNow.AddSeconds((10 - units) * 600).Ticks.ToString());
	}

	public static bool Shown(string panel) { return Find(panel).transform.localPosition == Vector3.zero; }

	/// <summary>"School escape" loaded directly for a level, as the loading scene would, with the level built.</summary>
	public static void Play(int level = 1, System.Action saved = null)
	{
		Start();
		PreferenceManager.setItemEquipped(1);
		Constants.Selected_Level = level;
		if (saved != null) saved();
		Open(Constants.SceneName.Gameplay);
		Host.Run(0.1f);
	}

	/// <summary>Level 1 with its mission continued.</summary>
	public static void Started()
	{
		Play(1);
		Tap("Hud", "onMissionContinuePressed");
		Host.Run(0.1f);
	}

	/// <summary>The player strangles each named enemy in kill range, as the player would one by one.</summary>
	public static void Strangle(params string[] enemies)
	{
		foreach (string enemy in enemies)
		{
			Host.Touch(Find("KillRange"), Find(enemy));
			Tap("Player", "OnStrangleAtackStart");
			Host.Run(1);
		}
	}

	public static HudScript Hud { get { return Get<HudScript>("Hud"); } }

	public static GameObject Player { get { return Find("Player"); } }

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }

	public static string Text(string name) { return Get<TextMesh>(name).text; }

	public static void Tap(string target, string message, object value = null)
	{
		Host.Send(Find(target), message, value, value != null, true);
	}

	/// <summary>Raises a static event that only the game's code or a test raises (no stand-in does).</summary>
	public static void Raise(System.Type type, string name, object value)
	{
		((System.Delegate)type.GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).DynamicInvoke(value);
	}

	public static bool Logged(string part) { return Host.Logs.Any(l => l.Contains(part)); }

	public static void NoErrors() { Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Error")); }
}
