// Test helpers: start the game fresh, load a scene through the example's code, act and read back.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	/// <summary>A fresh engine and game, with this scene loaded and its first frame run.</summary>
	public static void Load(string scene)
	{
		Game.Start();
		Host.Load(scene);
		Host.Frame();
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }

	public static string Text(string name) { return Get<TextMesh>(name).text; }

	public static void Tap(string target, string message, object value = null)
	{
		Host.Send(Find(target), message, value, value != null, true);
	}

	public static bool Logged(string part) { return Host.Logs.Any(l => l.Contains(part)); }

	public static void NoErrors() { Assert.DoesNotContain(Host.Logs, l => l.StartsWith("Error")); }
}
