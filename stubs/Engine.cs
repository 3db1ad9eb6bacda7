// Stand-in for the Unity engine's player loop; not part of Unity's API. The host (example/ and the
// tests) builds scenes of GameObjects and steps frames: new scripts wake and start, 2D triggers,
// Update, due Invokes and delayed Destroys, then end-of-frame removals and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// The host's hook: builds the named scene at the end of the frame that loads it.
		/// </summary>
		public static Action<string> sceneBuilder;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(Object target, double due)> delayed = new List<(Object, double)>();
		internal static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		internal static double now;
		internal static string sceneToLoad;
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>
		/// Runs one frame of that many seconds.
		/// </summary>
		public static void Step(float seconds)
		{
			Input.keys.NextFrame();
			CrossPlatformInputManager.buttons.NextFrame();
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (var s in Scripts())
				if (!s.awoken && Live(s)) Wake(s);
			foreach (var s in Scripts())
				if (!s.started && s.enabled && Live(s))
				{
					s.started = true;
					Call(s, "Start");
				}
			Triggers();
			foreach (var s in Scripts())
				if (s.started && s.enabled && Live(s)) Call(s, "Update");
			foreach (var i in TakeDue(invokes, i => i.due))
				if (i.script != null) Call(i.script, i.method);
			foreach (var d in TakeDue(delayed, d => d.due)) Remove(d.target);
			if (sceneToLoad != null)
			{
				var name = sceneToLoad;
				sceneToLoad = null;
				foreach (var o in objects.Where(o => o.transform.parentTransform is null && !o.kept).ToList()) Remove(o);
				Application.loadedLevelName = name;
				sceneBuilder?.Invoke(name);
			}
		}

		/// <summary>
		/// Keeps an object that the host built out of the scene, to be copied by Instantiate only.
		/// </summary>
		public static GameObject Prefab(GameObject original)
		{
			original.prefab = true;
			return original;
		}

		/// <summary>
		/// Sends a message such as OnApplicationQuit or OnApplicationPause to every awake script.
		/// </summary>
		public static void Broadcast(string message, object value = null)
		{
			foreach (var s in Scripts())
				if (s.awoken) Call(s, message, value);
		}

		/// <summary>
		/// Forgets every object, timer, input and layer rule, as a fresh start does.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			delayed.Clear();
			ignoredLayers.Clear();
			touching.Clear();
			sceneToLoad = null;
			now = 0;
			Time.timeScale = 1;
			Input.keys = new Buttons();
			CrossPlatformInputManager.buttons = new Buttons();
			CrossPlatformInputManager.axes.Clear();
		}

		static List<T> TakeDue<T>(List<T> list, Func<T, double> due)
		{
			var ready = list.Where(x => due(x) <= now).OrderBy(due).ToList();
			list.RemoveAll(x => due(x) <= now);
			return ready;
		}

		static List<MonoBehaviour> Scripts() =>
			objects.Where(o => o.inScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static bool Live(Component c) => !c.destroyed && c.go.inScene && c.go.activeInHierarchy;

		static void Wake(MonoBehaviour s)
		{
			s.awoken = true;
			Call(s, "Awake");
		}

		/// <summary>
		/// Calls the named method of the script, public or not, with value when it takes one
		/// parameter; says whether the script has one.
		/// </summary>
		internal static bool Invoke(MonoBehaviour script, string name, object value)
		{
			var type = script.GetType();
			if (!methods.TryGetValue((type, name), out var found))
				methods[(type, name)] = found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
			foreach (var m in found)
			{
				var p = m.GetParameters();
				if (p.Length == 1 && value != null && !p[0].ParameterType.IsInstanceOfType(value)) continue;
				m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { value }, null);
				return true;
			}
			return false;
		}

		/// <summary>
		/// An exception in a script is logged and the frame goes on.
		/// </summary>
		static void Call(MonoBehaviour script, string name, object value = null)
		{
			try
			{
				Invoke(script, name, value);
			}
			catch (Exception e)
			{
				Debug.Log(e.GetType().Name + " in " + script.GetType().Name + "." + name + ": " + e.Message);
			}
		}

		static void Triggers()
		{
			var boxes = objects.Where(o => o.inScene && o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled).ToList();
			var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (a.id > b.id) (a, b) = (b, a);
					if (!ignoredLayers.Contains((Math.Min(a.go.layer, b.go.layer), Math.Max(a.go.layer, b.go.layer))) && Overlap(a, b))
						overlapping.Add((a, b));
				}
			foreach (var (a, b) in touching)
				if (!overlapping.Contains((a, b)) && boxes.Contains(a) && boxes.Contains(b)) Touch(a, b, "OnTriggerExit2D");
			foreach (var pair in overlapping)
				Touch(pair.Item1, pair.Item2, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			touching = overlapping;
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector3 pa = a.transform.position + a.offset, pb = b.transform.position + b.offset;
			return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
		}

		/// <summary>
		/// Each side hears of the other's collider, disabled scripts too.
		/// </summary>
		static void Touch(BoxCollider2D a, BoxCollider2D b, string message)
		{
			foreach (var s in a.go.components.OfType<MonoBehaviour>().ToList()) Call(s, message, b);
			foreach (var s in b.go.components.OfType<MonoBehaviour>().ToList()) Call(s, message, a);
		}

		/// <summary>
		/// Takes off a script, or an object with its children, calling OnDestroy of awake scripts.
		/// </summary>
		static void Remove(Object target)
		{
			if (target.destroyed) return;
			if (target is GameObject o)
			{
				foreach (var child in objects.Where(c => c.transform.parentTransform?.go == o).ToList()) Remove(child);
				foreach (var part in o.components.ToList()) Remove(part);
				o.destroyed = true;
				objects.Remove(o);
			}
			else if (target is Component part)
			{
				if (part is MonoBehaviour s && s.awoken) Call(s, "OnDestroy");
				part.destroyed = true;
				part.go.components.Remove(part);
			}
		}

		/// <summary>
		/// Puts an active copy of the object, its scripts and its children into the scene, with
		/// references inside the copy pointing into the copy; its active scripts wake at once.
		/// </summary>
		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var tree = objects.Where(o => Under(o, original)).ToList();
			foreach (var o in tree)
			{
				var copy = new GameObject(o.name) { tag = o.tag, layer = o.layer };
				copy.SetActive(o.activeSelf);
				map[o] = copy;
				map[o.transform] = copy.transform;
				foreach (var part in o.components.Where(p => !(p is Transform)))
					map[part] = copy.Add((Component)Activator.CreateInstance(part.GetType()));
			}
			foreach (var (from, to) in map)
				if (!(from is GameObject)) CopyFields(from, to, map);
			foreach (var o in tree.Where(o => o != original))
				((GameObject)map[o]).transform.parentTransform = (Transform)map[o.transform.parentTransform];
			var root = (GameObject)map[original];
			root.transform.position = position;
			root.transform.rotation = rotation;
			root.SetActive(true);
			foreach (var o in tree)
				foreach (var s in ((GameObject)map[o]).components.OfType<MonoBehaviour>().ToList())
					if (!s.awoken && Live(s)) Wake(s);
			return root;
		}

		static bool Under(GameObject o, GameObject root)
		{
			for (var t = o.transform; !(t is null); t = t.parentTransform)
				if (t.go == root) return true;
			return false;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (var type = from.GetType(); type != typeof(Object); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
			if (!(value is Array a)) return value;
			var b = (Array)a.Clone();
			for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
			return b;
		}
	}
}
