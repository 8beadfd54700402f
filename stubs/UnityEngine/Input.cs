// Stand-in for Unity's Input: keys, mouse and acceleration, fed by the host through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Space = 32,
		Q = 113,
		U = 117,
		Escape = 27,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Mouse0 = 323
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly List<KeyValuePair<KeyCode, bool>> pending = new List<KeyValuePair<KeyCode, bool>>();
		static readonly List<KeyCode> tapped = new List<KeyCode>();
		static readonly List<KeyCode> release = new List<KeyCode>();
		static Vector3 mouse;
		static bool mouseHeld;
		internal static Vector3 accel = new Vector3(0f, 0f, -1f);

		public static bool multiTouchEnabled { get; set; }

		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		public static Vector3 acceleration
		{
			get { return accel; }
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return GetKey(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetKeyDown(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return GetKeyUp(KeyCode.Mouse0 + button);
		}

		internal static void Press(KeyCode key)
		{
			pending.Add(new KeyValuePair<KeyCode, bool>(key, true));
		}

		internal static void Release(KeyCode key)
		{
			pending.Add(new KeyValuePair<KeyCode, bool>(key, false));
		}

		internal static void Tap(KeyCode key)
		{
			Press(key);
			tapped.Add(key);
		}

		internal static void SetMouse(Vector3 position, bool buttonHeld)
		{
			mouse = position;
			if (buttonHeld != mouseHeld)
			{
				mouseHeld = buttonHeld;
				pending.Add(new KeyValuePair<KeyCode, bool>(KeyCode.Mouse0, buttonHeld));
			}
		}

		internal static void Clear()
		{
			held.Clear();
			down.Clear();
			up.Clear();
			pending.Clear();
			tapped.Clear();
			release.Clear();
			mouse = Vector3.zero;
			mouseHeld = false;
		}

		// Applies what the host fed since the last frame: this frame's downs and ups.
		internal static void BeginFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode k in release)
				if (held.Remove(k))
					up.Add(k);
			release.Clear();
			release.AddRange(tapped);
			tapped.Clear();
			foreach (KeyValuePair<KeyCode, bool> p in pending)
				if (p.Value ? held.Add(p.Key) : held.Remove(p.Key))
					(p.Value ? down : up).Add(p.Key);
			pending.Clear();
		}
	}
}
