// The start: loads the menu and runs the game, reading the player's input from standard input,
// one command a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Scenes and levels are registered first, then the menu is loaded, and one frame runs
		// before any input is read.
		Game.Start();
		Host.Load(Constants.SceneName.Menu);
		Host.Frame();
		string line;
		// The quit flag is checked before each read, so a quit command ends the loop without
		// waiting for another line. End of input also ends it.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// A null separator splits on whitespace, and a blank line yields no words and is
			// skipped.
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// A failing command, such as one missing its words or naming an absent object, prints
			// "? " with the message, and the loop goes on.
			try { Command(words); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
	}

	public static void Command(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				// The fourth word is optional. The flag after it says whether a value was given:
				// "tap Hud OnHit 3" sends the int 3.
				Host.Send(Find(words[1]), words[2], words.Length > 3 ? Value(words[3]) : null, words.Length > 3, true);
				break;
			case "event":
				Host.Send(Find(words[1]), words[2], null, false, true);
				break;
			case "touch":
				if (!Host.Touch(Find(words[1]), Find(words[2]))) Console.WriteLine("? no contact");
				break;
			case "leave":
				Host.Leave(Find(words[1]), Find(words[2]));
				break;
			case "key":
				Host.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "stick":
				// Each number is scaled by 100: "stick 0.5 -1" gives (50, -100). Fewer than two
				// numbers passes null.
				Host.SetTouch(words.Length > 2 ? new Vector2(Number(words[1]) * 100, Number(words[2]) * 100) : (Vector2?)null);
				break;
			case "wait":
				Host.Run(Number(words[1]));
				Host.SetKeys();
				break;
			case "show":
				Show();
				break;
			case "quit":
				Host.QuitRequested = true;
				break;
			default:
				Console.WriteLine("? commands: tap, event, touch, leave, key, stick, wait, show, quit");
				break;
		}
	}

	static GameObject Find(string name)
	{
		// GameObject.Find matches only active objects, so an inactive one is reported as missing.
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static object Value(string word)
	{
		int i;
		float f;
		// The order matters: "3" becomes an int, "3.5" a float, and anything else stays a string.
		if (int.TryParse(word, out i)) return i;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return word;
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Host.SceneName);
		foreach (GameObject go in Host.LiveObjects())
		{
			TextMesh text = go.GetComponent<TextMesh>();
			// Line breaks are shown as " | ", so each text stays on one output line.
			if (text != null) Console.WriteLine("  " + go.name + ": " + text.text.Replace("\n", " | "));
		}
	}
}
