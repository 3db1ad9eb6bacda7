// Stand-in for the Unity engine's value types and maths: Vector2, Vector3, Quaternion (a turn about
// the z axis, all that a 2D game uses), Color, Rect, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		/// <summary>
		/// Degrees about the z axis.
		/// </summary>
		internal float angle;

		public static Quaternion identity => default;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };

		public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(0, 0, a.angle + b.angle);

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			double r = rotation.angle * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(point.x * c - point.y * s, point.x * s + point.y * c, point.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);

		public static Color red => new Color(1, 0, 0, 1);

		public static Color yellow => new Color(1, 1, 0, 1);

		public static Color operator -(Color a, Color b) => new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);

		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) => generator = new System.Random(seed);

		/// <summary>
		/// From min up to but not including max.
		/// </summary>
		public static int Range(int min, int max) => generator.Next(min, max);

		/// <summary>
		/// From min to max, both included.
		/// </summary>
		public static float Range(float min, float max) => min + (max - min) * generator.Next(0x1000001) / 0x1000000;
	}
}
