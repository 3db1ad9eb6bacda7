// The start: a console host that plays the game on the stand-in engine. It builds the scenes
// (Scenes.cs), steps frames at 60 a second, turns each input line into the on-screen controls and
// prints what the screen shows. Saves go to saves.txt in the working directory.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
	const float Frame = 1f / 60;
	static bool loaded;

	public static void Main()
	{
		PlayerPrefs.UseFile("saves.txt");
		UnityEngine.Random.InitState(1);
		Engine.sceneBuilder = name =>
		{
			Console.WriteLine("-- scene " + name);
			Scenes.Build(name);
			loaded = true;
		};
		Application.LoadLevel("title2");
		// One frame loads the title, the next wakes its scripts.
		Run(2 * Frame);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0 || word[0].StartsWith("#")) continue;
			try
			{
				Control(word);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("? stick X Y SECONDS | fire SECONDS | press BUTTON [N] | wait SECONDS");
				continue;
			}
			Console.WriteLine(Status());
		}
		Engine.Broadcast("OnApplicationQuit");
	}

	/// <summary>
	/// One control, run in frames until it is done.
	/// </summary>
	static void Control(string[] word)
	{
		switch (word[0])
		{
			case "stick":
				float x = Number(word[1]), y = Number(word[2]);
				CrossPlatformInputManager.SetAxis("Horizontal", x);
				CrossPlatformInputManager.SetAxis("Vertical", y);
				// The arrow keys held as on a keyboard, which turns the player.
				Keys(x, y, true);
				Run(Number(word[3]));
				Keys(x, y, false);
				CrossPlatformInputManager.SetAxisZero("Horizontal");
				CrossPlatformInputManager.SetAxisZero("Vertical");
				break;
			case "fire":
				CrossPlatformInputManager.SetButtonDown("Fire");
				Run(Number(word[1]));
				CrossPlatformInputManager.SetButtonUp("Fire");
				break;
			case "press":
				if (!Scenes.buttons.TryGetValue(word[1], out var button))
					throw new ArgumentException("This scene has no " + word[1] + " button: " + string.Join(", ", Scenes.buttons.Keys));
				button(word.Length > 2 ? word[2] : null);
				Run(Frame);
				break;
			case "wait":
				Run(Number(word[1]));
				break;
			default:
				throw new FormatException();
		}
	}

	static void Keys(float x, float y, bool down)
	{
		if (x != 0) Input.SetKey(x > 0 ? "right" : "left", down);
		if (y != 0) Input.SetKey(y > 0 ? "up" : "down", down);
	}

	static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Frame); i++)
		{
			loaded = false;
			Engine.Step(Frame);
			Scenes.Animate();
		}
		// A scene loaded in the last frame starts its scripts in the next, before its status shows.
		if (loaded) Run(Frame);
	}

	static string Position(string name, GameObject o) => o == null ? "" :
		string.Format(CultureInfo.InvariantCulture, " {0} ({1:F1}, {2:F1})", name, o.transform.position.x, o.transform.position.y);

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>
	/// Scene, player and zombie positions, ammo, infection, held items, and the message window while it shows.
	/// </summary>
	static string Status()
	{
		var status = "[" + Application.loadedLevelName + "]";
		status += Position("player", GameObject.Find("Player")) + Position("zombie", GameObject.Find("Enemy1"));
		var meter = GameObject.Find("kansenritu");
		if (meter != null)
			status += " ammo " + PlayerItems.TAMA + " | infection " + meter.GetComponent<kansenritu>().Virus.ToString("F0", CultureInfo.InvariantCulture) + "%"
				+ " | items " + string.Join(" ", Enumerable.Range(0, 9).Where(i => PlayerPrefs.HasKey("ItemNum" + i)).Select(i => i + "×" + PlayerPrefs.GetInt("ItemNum" + i)));
		var window = GameObject.Find("Message");
		if (window != null && window.GetComponent<Message>().messageText.enabled)
			status += " | message: " + window.GetComponent<Message>().messageText.text;
		return status;
	}
}
