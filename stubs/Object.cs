// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with the members that the scripts in src/ use. The frame loop is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		static int count;
		[NonSerialized] internal readonly int id = ++count;
		[NonSerialized] internal bool destroyed;

		public string name { get; set; }

		/// <summary>
		/// A destroyed object compares equal to null, as the scripts expect.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Takes the object off at the end of the frame, or t seconds later.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj != null && !(obj is Transform)) Engine.delayed.Add((obj, Engine.now + t));
		}

		public static GameObject Instantiate(GameObject original) =>
			Engine.Copy(original, original.transform.position, original.transform.rotation);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
			Engine.Copy(original, position, rotation);

		public static void DontDestroyOnLoad(Object target)
		{
			if (target is GameObject go) go.kept = true;
		}
	}
#pragma warning restore 660, 661

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		internal bool prefab, kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		internal bool activeInHierarchy => active && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy);

		/// <summary>
		/// In the scene: neither removed nor under a prefab, which the host keeps out of it.
		/// </summary>
		internal bool inScene => !destroyed && (transform.parentTransform is null ? !prefab : transform.parentTransform.gameObject.inScene);

		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component part)
		{
			part.go = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Calls the method on every script of an active object, passing value to a method that
		/// takes one parameter.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var script in components.OfType<MonoBehaviour>().ToList())
					received |= Engine.Invoke(script, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public static GameObject Find(string name) =>
			Engine.objects.FirstOrDefault(o => o.name == name && o.inScene && o.activeInHierarchy);
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject => go;

		public Transform transform => go.transform;

		public string tag { get => go.tag; set => go.tag = value; }

		public T GetComponent<T>() => go.GetComponent<T>();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			go.SendMessage(methodName, value, options);

		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, null, options);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		/// <summary>
		/// Calls the method after that much game time, unless this script is gone by then.
		/// </summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));

		public bool IsInvoking(string methodName) => Engine.invokes.Any(i => ReferenceEquals(i.script, this) && i.method == methodName);
	}

	/// <summary>
	/// Position and turn. Children follow their parent's position; rotation is the object's own.
	/// </summary>
	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		internal Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		/// <summary>
		/// Setting it keeps the world position.
		/// </summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform = value;
				position = world;
			}
		}

		public Vector3 right => rotation * new Vector3(1, 0, 0);

		public Vector3 up => rotation * new Vector3(0, 1, 0);

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
	}

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
