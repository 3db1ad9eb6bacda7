using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the game does on a fresh install, with the example's scenes.
/// </summary>
public abstract class Frames
{
	protected Frames()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		Engine.sceneBuilder = Scenes.Build;
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++)
		{
			Engine.Step(1f / 60);
			Scenes.Animate();
		}
	}

	/// <summary>
	/// Loads the scene and wakes its scripts.
	/// </summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Run(2f / 60);
	}

	/// <summary>
	/// The example's room, with the player where the save puts it.
	/// </summary>
	protected static Player Room(float x, float y, string rotation)
	{
		PlayerPrefs.SetFloat("PlayerPositionX", x);
		PlayerPrefs.SetFloat("PlayerPositionY", y);
		PlayerPrefs.SetString("PlayerRotation", rotation);
		Load("Indoor1");
		return Find<Player>("Player");
	}

	/// <summary>
	/// Holds the on-screen stick, and with keys the arrow keys as well.
	/// </summary>
	protected static void Stick(float x, float y, float seconds, bool keys = true)
	{
		string key = x > 0 ? "right" : x < 0 ? "left" : y > 0 ? "up" : "down";
		CrossPlatformInputManager.SetAxis("Horizontal", x);
		CrossPlatformInputManager.SetAxis("Vertical", y);
		Input.SetKey(key, keys);
		Run(seconds);
		Input.SetKey(key, false);
		CrossPlatformInputManager.SetAxisZero("Horizontal");
		CrossPlatformInputManager.SetAxisZero("Vertical");
	}

	protected static void Fire(float seconds)
	{
		CrossPlatformInputManager.SetButtonDown("Fire");
		Run(seconds);
		CrossPlatformInputManager.SetButtonUp("Fire");
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>
	/// An object laid out as a scene would hold it, with one script.
	/// </summary>
	protected static T Put<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component, new() =>
		Scenes.Make(name, x, y, null, tag).AddComponent<T>();
}
