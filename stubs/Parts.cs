// Stand-in for the Unity engine's built-in components: 2D box triggers and their layers, audio,
// Animator and Animation, sprites and the camera. There is no sound, drawing or animation clip: each
// keeps what the scripts set, so that the host and the tests can read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour { }

	/// <summary>
	/// A box of its size around the object's position plus its offset; every box is a trigger.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics2D
	{
		/// <summary>
		/// Boxes on these two layers pass through each other without touching.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) Engine.ignoredLayers.Add(pair);
			else Engine.ignoredLayers.Remove(pair);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying;

		/// <summary>
		/// Every clip that PlayOneShot played, in order.
		/// </summary>
		[NonSerialized] public readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => oneShots.Add(clip);
	}

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		/// <summary>
		/// Every trigger set, in order; the host takes out those it has played.
		/// </summary>
		[NonSerialized] public readonly List<string> triggers = new List<string>();

		public void SetFloat(string name, float value) => floats[name] = value;

		public void SetBool(string name, bool value) => bools[name] = value;

		public void SetTrigger(string name) => triggers.Add(name);

		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;

		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float time, speed = 1;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying;
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

		public void Play() => isPlaying = true;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
	}
}
