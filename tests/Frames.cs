using System;
using UnityEngine;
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

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
