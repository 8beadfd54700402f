// Stand-in for the Unity runtime's host side: what the host program calls to register scenes, feed input and run frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Engine
	{
		internal struct SceneEntry
		{
			internal string name;
			internal string[] roots;
		}

		internal static readonly SortedDictionary<int, SceneEntry> scenes = new SortedDictionary<int, SceneEntry>();
		static string persistent;

		// Folder Resources.Load reads (src/Resources is copied there by the build).
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");

		// Application.persistentDataPath (PlayerPrefs file lives there); created on first use.
		public static string PersistentDataPath
		{
			get
			{
				if (persistent == null)
					persistent = Path.Combine(Path.GetTempPath(), "LineRush", "persistent");
				Directory.CreateDirectory(persistent);
				return persistent;
			}
			set
			{
				persistent = value;
				PlayerPrefs.Reset();
			}
		}

		public static bool IsEditor;
		public static bool IsDebugBuild;

		// True once the game called Application.Quit (OnApplicationQuit was sent at the end of that frame).
		public static bool HasQuit
		{
			get { return PlayerLoop.quit; }
		}

		public static void RegisterScene(int index, string name, params string[] rootPrefabPaths)
		{
			scenes[index] = new SceneEntry { name = name, roots = rootPrefabPaths };
		}

		// Loads the scene with the lowest index at once.
		public static void LoadFirstScene()
		{
			foreach (int index in scenes.Keys)
			{
				PlayerLoop.LoadScene(index, false);
				return;
			}
		}

		// Runs one frame of dt seconds (unscaled).
		public static void Step(float dt)
		{
			PlayerLoop.Frame(dt);
		}

		// An active object by hierarchy path "Root/Child/Leaf" (else an inactive one, else null).
		public static GameObject FindByPath(string path)
		{
			return PlayerLoop.FindGameObject(path, false);
		}

		// The scene's root objects, in creation order.
		public static GameObject[] RootObjects()
		{
			return Array.FindAll(PlayerLoop.SceneObjects(), g => g.transform.parent == null);
		}

		// Back to a fresh start (for tests): every object destroyed; clocks, timers, input, pending loads and loaded assets cleared.
		public static void Reset()
		{
			PlayerLoop.Reset();
		}

		// Every live component of type T on an active object.
		internal static IEnumerable<T> AllComponents<T>() where T : class
		{
			foreach (Object o in PlayerLoop.FindLive(typeof(T)))
				yield return o as T;
		}

		// The app away in the background: real time (realtimeSinceStartup) moves on without a frame.
		public static void PassRealTime(float seconds)
		{
			Time.realNow += seconds;
		}

		public static void SendApplicationPause(bool paused)
		{
			PlayerLoop.SendAll("OnApplicationPause", paused);
		}

		public static void SendApplicationFocus(bool focus)
		{
			PlayerLoop.SendAll("OnApplicationFocus", focus);
		}

		public static void SendApplicationQuit()
		{
			Application.Quit();
			if (!PlayerLoop.quit)
			{
				PlayerLoop.quit = true;
				PlayerLoop.SendAll("OnApplicationQuit", null);
			}
		}

		// Input: a key goes down at the next frame and stays held until KeyUp.
		public static void KeyDown(KeyCode key)
		{
			Input.Press(key);
		}

		public static void KeyUp(KeyCode key)
		{
			Input.Release(key);
		}

		// Input: a key down for the next frame only, released the frame after.
		public static void KeyTap(KeyCode key)
		{
			Input.Tap(key);
		}

		// Input: mouse (or the single touch) position in screen pixels, and whether button 0 is held.
		public static void SetMouse(Vector3 position, bool buttonHeld)
		{
			Input.SetMouse(position, buttonHeld);
		}

		public static void SetAcceleration(Vector3 acceleration)
		{
			Input.accel = acceleration;
		}
	}
}
