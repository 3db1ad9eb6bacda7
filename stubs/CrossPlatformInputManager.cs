// Stand-in for the virtual input of Unity's Standard Assets: the axes and buttons of the on-screen
// stick and fire button, held as the host sets them.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Buttons buttons = new Buttons();

		public static void SetAxis(string name, float value) => axes[name] = value;

		public static void SetAxisZero(string name) => axes[name] = 0;

		public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;

		public static void SetButtonDown(string name) => buttons.Set(name, true);

		public static void SetButtonUp(string name) => buttons.Set(name, false);

		public static bool GetButton(string name) => buttons.held.Contains(name);

		public static bool GetButtonUp(string name) => buttons.up.Contains(name);
	}
}
