// Stand-in for Unity's player loop: object registry, lifecycle messages, frame order, Destroy and scene loads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class PlayerLoop
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<int, AsyncOperation>> loadQueue = new List<KeyValuePair<int, AsyncOperation>>();
		internal static bool quitRequested;
		internal static bool quit;

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static GameObject[] SceneObjects()
		{
			return objects.FindAll(g => !g.destroyed).ToArray();
		}

		internal static IEnumerable<Object> FindLive(Type type)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					yield return go;
				else
					for (int i = 0; i < go.components.Count; i++)
						if (type.IsInstanceOfType(go.components[i]) && !go.components[i].destroyed)
							yield return go.components[i];
			}
		}

		internal static GameObject FindGameObject(string name, bool activeOnly)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			GameObject first = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.name != parts[0] || (rooted && go.transform.parentTrans != null))
					continue;
				GameObject hit = go;
				if (parts.Length > 1)
				{
					Transform t = go.transform.Find(parts[1]);
					hit = t == null ? null : t.gameObject;
				}
				if (hit == null)
					continue;
				if (hit.activeInHierarchy)
					return hit;
				if (first == null)
					first = hit;
			}
			return activeOnly ? null : first;
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && c.go.inScene && c.go.activeInHierarchy)
				Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				behaviours.Add(mb);
				Messages.Send(mb, "Awake", null);
			}
			if (mb.enabled && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy)
			{
				mb.enableCalled = true;
				Messages.Send(mb, "OnEnable", null);
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (!mb.enableCalled)
				return;
			mb.enableCalled = false;
			Messages.Send(mb, "OnDisable", null);
		}

		// Sends Awake/OnEnable/OnDisable where the active state in the hierarchy changed.
		internal static void RefreshActive(GameObject go)
		{
			if (!go.inScene || go.destroyed)
				return;
			bool now = go.activeInHierarchy;
			if (now != go.wasActive)
			{
				go.wasActive = now;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed)
						continue;
					if (now)
						Wake(mb);
					else
					{
						Sleep(mb);
						Coroutines.StopAll(mb);
					}
				}
			}
			foreach (Transform ch in go.transform.children.ToArray())
				RefreshActive(ch.gameObject);
		}

		// Puts a tree that was built outside the scene into it, then wakes it up.
		internal static void EnterScene(GameObject root)
		{
			SetInScene(root);
			RefreshActive(root);
		}

		static void SetInScene(GameObject go)
		{
			go.inScene = true;
			go.wasActive = false;
			Register(go);
			foreach (Transform ch in go.transform.children)
				SetInScene(ch.gameObject);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || mb.destroyed || !mb.go.activeInHierarchy)
				return;
			if (b.enabled)
				Wake(mb);
			else
				Sleep(mb);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, delay > 0f ? Time.Clock + delay : -1.0));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour)
							Sleep((MonoBehaviour)c);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour)
							Retire((MonoBehaviour)c);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components)
						c.destroyed = true;
					g.destroyed = true;
				}
				Transform p = go.transform.parentTrans;
				if (p != null)
					p.children.Remove(go.transform);
			}
			else if (comp is Transform)
				Debug.LogError("Can't destroy Transform component of '" + comp.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			else if (comp != null)
			{
				if (comp is MonoBehaviour)
				{
					Sleep((MonoBehaviour)comp);
					Retire((MonoBehaviour)comp);
				}
				comp.destroyed = true;
				comp.go.components.Remove(comp);
			}
			else
				obj.destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform ch in go.transform.children)
				Collect(ch.gameObject, tree);
		}

		static void Retire(MonoBehaviour mb)
		{
			if (mb.awoken && !mb.destroyed)
				Messages.Send(mb, "OnDestroy", null);
			Coroutines.StopAll(mb);
			Invokes.Cancel(mb, null);
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, double> e in destroyQueue.ToArray())
				if (e.Value < 0.0 || Time.Clock + Time.Slack >= e.Value)
				{
					destroyQueue.Remove(e);
					DestroyNow(e.Key);
				}
		}

		internal static AsyncOperation QueueLoad(int index)
		{
			AsyncOperation op = new AsyncOperation();
			loadQueue.Add(new KeyValuePair<int, AsyncOperation>(index, op));
			return op;
		}

		static void RunLoads()
		{
			while (loadQueue.Count > 0)
			{
				AsyncOperation op = loadQueue[0].Value;
				if (!op.allowSceneActivation)
				{
					op.prog = 0.9f;
					return;
				}
				int index = loadQueue[0].Key;
				loadQueue.RemoveAt(0);
				LoadScene(index);
				op.prog = 1f;
				op.done = true;
			}
		}

		// Destroys the roots not kept by DontDestroyOnLoad, puts the scene's root prefabs in, then sends OnLevelWasLoaded
		// (not for the first scene at start, as in Unity).
		internal static void LoadScene(int index, bool notify = true)
		{
			Engine.SceneEntry scene;
			if (!Engine.scenes.TryGetValue(index, out scene))
			{
				Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTrans == null && !go.keepOnLoad)
					DestroyNow(go);
			Application.level = index;
			Application.levelName = scene.name;
			Time.levelLoadTime = Time.now;
			foreach (string path in scene.roots)
			{
				GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
				if (prefab == null)
				{
					Debug.LogError("Scene " + scene.name + ": no prefab at " + path);
					continue;
				}
				Cloner.Instantiate(prefab, null, null, prefab.name);
			}
			if (notify)
				SendAll("OnLevelWasLoaded", index);
			Purge();
		}

		static void Purge()
		{
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.isActiveAndEnabled;
		}

		static void StartPending()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Messages.Send(mb, "Start", null);
				}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && Live(mb))
					Messages.Send(mb, message, null);
		}

		internal static void SendAll(string message, object arg)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy)
					Messages.Send(mb, message, arg);
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTrans == null)
					DestroyNow(go);
			Purge();
			destroyQueue.Clear();
			loadQueue.Clear();
			Coroutines.Clear();
			Invokes.Clear();
			Input.Clear();
			Time.Reset();
			Resources.ClearCache();
			Application.level = -1;
			Application.levelName = "";
			quitRequested = quit = false;
		}

		internal static void Frame(float step)
		{
			Time.Advance(step);
			Input.BeginFrame();
			int n = 0;
			while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + Time.Slack && n++ < 20)
			{
				Time.fixedNow += Time.fixedDeltaTime;
				Time.inFixed = true;
				StartPending();
				Broadcast("FixedUpdate");
				try
				{
					Physics.EngineFixedStep();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				Coroutines.Run(Coroutine.Wait.Fixed);
				Time.inFixed = false;
			}
			if (Time.fixedNow + Time.fixedDeltaTime <= Time.now)
				Time.fixedNow = Time.now;
			StartPending();
			Broadcast("Update");
			Invokes.Run();
			Coroutines.Run(Coroutine.Wait.NextFrame);
			StartPending();
			Broadcast("LateUpdate");
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled))
							try
							{
								c.EngineUpdate();
							}
							catch (Exception e)
							{
								Debug.LogException(e);
							}
			Coroutines.Run(Coroutine.Wait.EndOfFrame);
			RunDestroys();
			RunLoads();
			if (quitRequested && !quit)
			{
				quit = true;
				SendAll("OnApplicationQuit", null);
			}
			Purge();
		}
	}
}
