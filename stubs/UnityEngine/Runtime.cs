// Stand-in for the Unity engine (UnityEngine.dll): time, input, log, application, prefs, resources,
// physics settings, coroutine yields and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		internal static double time, realTime;
		static float scale = 1f;

		public static float deltaTime { get; internal set; }

		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public enum KeyCode { UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }

		internal static int touchCount { get { return Host.touches.Count; } }

		internal static Touch GetTouch(int index) { return Host.touches[index]; }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }

		public static void LogError(object message) { Write("Error: " + message); }

		static void Write(string line)
		{
			Host.Logs.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.LoadLater(name); }

		/// <summary>
		/// Unity closes the player here; this stub only logs the call and sets Host.QuitRequested.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.QuitRequested = true;
		}

		/// <summary>
		/// No browser is opened; the address only goes to the log.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			return Host.prefs.TryGetValue(key, out v) ? int.Parse(v) : defaultValue;
		}

		public static void SetInt(string key, int value) { Host.prefs[key] = value.ToString(); }

		public static float GetFloat(string key, float defaultValue)
		{
			string v;
			return Host.prefs.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Host.prefs.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) { Host.prefs[key] = value; }
	}

	public static class Resources
	{
		/// <summary>
		/// A missing path logs an error here, whereas Unity's Resources.Load just returns null
		/// without logging.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			GameObject asset;
			if (!Host.resources.TryGetValue(path, out asset))
			{
				Debug.LogError("Resources.Load: nothing at " + path);
				return null;
			}
			return type == typeof(GameObject) ? asset : (Object)asset.GetComponent(type);
		}
	}

	public static class Physics
	{
		internal static HashSet<KeyValuePair<Collider, Collider>> ignored = new HashSet<KeyValuePair<Collider, Collider>>();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add(new KeyValuePair<Collider, Collider>(a, b));
			ignored.Add(new KeyValuePair<Collider, Collider>(b, a));
		}

		internal static bool Ignored(Collider a, Collider b) { return ignored.Contains(new KeyValuePair<Collider, Collider>(a, b)); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal System.Collections.IEnumerator root;
		internal bool done;
		internal int kind, mark;
		internal double until;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// The limits are dropped; Unity keeps them in the attribute's min and max fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
