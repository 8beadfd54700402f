// Stand-in for Unity's Animator: keeps its parameters and the current state (set by Play/CrossFade or by the
// transitions of its controller) and advances normalizedTime with Time.deltaTime × speed. A state the controller
// does not name (or any state without a controller) lasts one second and loops.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum AnimatorCullingMode
	{
		AlwaysAnimate = 0,
		BasedOnRenderers = 1
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		internal float m_Time, m_Length;

		public bool IsName(string name) { return m_Name != null && (name == m_Name || name == "Base Layer." + m_Name); }
		public float normalizedTime { get { return m_Length > 0f ? m_Time / m_Length : 0f; } }
		public float length { get { return m_Length; } }
	}

	// Stand-in for Unity's AnimatorController asset: the file "<path>.controller.json" under Resources, e.g.
	// { "triggers": ["StateTrigger"], "states": [ { "name": "Slide", "length": 0.6, "next": "Slide_End" }, { "name": "Run", "loop": true } ],
	//   "transitions": [ { "to": "Slide", "duration": 0.1, "when": ["StateTrigger", "MoveState == 15"] } ] }
	// The first state is the default one. A non-looping state with "next" goes there when it ends. Transitions are
	// tried in file order; one without "from" leaves any state. A condition is "P" (bool or trigger set), "!P", or
	// "P ==|!=|>|< value"; a transition taken resets the triggers it names. Durations are in seconds.
	// A state's "events": { "0.2": "Tilt_Landing" } are its clip's animation events (time in seconds → function),
	// sent to the Animator's GameObject with SendMessage when the state's time passes them (every loop of a looping state).
	public class RuntimeAnimatorController : Object
	{
		internal class State
		{
			internal string name, next;
			internal float length = 1f;
			internal bool loop;
			internal Dictionary<float, string> events;
		}

		internal class Condition
		{
			internal string param, op;
			internal float value;
		}

		internal class Transition
		{
			internal string from, to;
			internal float duration;
			internal Condition[] when;
		}

		internal readonly Dictionary<string, State> states = new Dictionary<string, State>();
		internal readonly List<Transition> transitions = new List<Transition>();
		internal readonly HashSet<string> triggers = new HashSet<string>();
		internal string defaultState;

		internal static RuntimeAnimatorController Load(string file, string name)
		{
			RuntimeAnimatorController c = new RuntimeAnimatorController { name = name };
			JsonElement root = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).RootElement;
			JsonElement v;
			if (root.TryGetProperty("triggers", out v))
				foreach (JsonElement t in v.EnumerateArray())
					c.triggers.Add(t.GetString());
			foreach (JsonElement e in root.GetProperty("states").EnumerateArray())
			{
				State s = new State { name = e.GetProperty("name").GetString() };
				if (e.TryGetProperty("length", out v))
					s.length = v.GetSingle();
				if (e.TryGetProperty("loop", out v))
					s.loop = v.GetBoolean();
				if (e.TryGetProperty("next", out v))
					s.next = v.GetString();
				if (e.TryGetProperty("events", out v))
				{
					s.events = new Dictionary<float, string>();
					foreach (JsonProperty p in v.EnumerateObject())
						s.events[float.Parse(p.Name, CultureInfo.InvariantCulture)] = p.Value.GetString();
				}
				c.states[s.name] = s;
				if (c.defaultState == null)
					c.defaultState = s.name;
			}
			if (root.TryGetProperty("transitions", out v))
				foreach (JsonElement e in v.EnumerateArray())
				{
					Transition t = new Transition { to = e.GetProperty("to").GetString() };
					JsonElement w;
					if (e.TryGetProperty("from", out w))
						t.from = w.GetString();
					if (e.TryGetProperty("duration", out w))
						t.duration = w.GetSingle();
					List<Condition> when = new List<Condition>();
					foreach (JsonElement x in e.GetProperty("when").EnumerateArray())
					{
						string[] p = x.GetString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
						if (p.Length == 3)
							when.Add(new Condition { param = p[0], op = p[1], value = float.Parse(p[2], CultureInfo.InvariantCulture) });
						else if (p[0].StartsWith("!"))
							when.Add(new Condition { param = p[0].Substring(1), op = "!" });
						else
							when.Add(new Condition { param = p[0], op = "" });
					}
					t.when = when.ToArray();
					c.transitions.Add(t);
				}
			return c;
		}
	}

	public class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController m_Controller;
		[SerializeField] AnimatorCullingMode m_CullingMode;

		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly HashSet<string> played = new HashSet<string>();
		string state, next;
		float stateTime, nextTime, fadeTime, fadeLength;

		public float speed = 1f;

		public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; } }
		public AnimatorCullingMode cullingMode { get { return m_CullingMode; } set { m_CullingMode = value; } }

		// Unity's hash of a state or parameter name is the CRC32 of the string.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (char ch in name ?? "")
			{
				crc ^= (byte)ch;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return (int)~crc;
		}

		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetTrigger(string name) { bools[name] = true; }

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

		// Without a normalizedTime the state keeps its time when it is already playing, else starts at 0.
		public void Play(string stateName, int layer, float normalizedTime)
		{
			if (float.IsNegativeInfinity(normalizedTime))
			{
				if (stateName != state)
					stateTime = 0f;
			}
			else
				stateTime = normalizedTime * Length(stateName);
			state = stateName;
			played.Add(stateName);
			next = null;
		}

		// A hash names a state this animator has played or its controller has (0: the current state).
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			string name = state;
			if (stateNameHash != 0)
			{
				name = "#" + stateNameHash;
				List<string> known = new List<string>(played);
				if (m_Controller != null)
					known.AddRange(m_Controller.states.Keys);
				foreach (string n in known)
					if (StringToHash(n) == stateNameHash || StringToHash("Base Layer." + n) == stateNameHash)
						name = n;
			}
			if (name != null)
				Play(name, layer, normalizedTime);
		}

		public void CrossFade(string stateName, float transitionDuration) { CrossFade(stateName, transitionDuration, -1, 0f); }

		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
		{
			if (transitionDuration <= 0f || state == null)
			{
				Play(stateName, layer, normalizedTime);
				return;
			}
			next = stateName;
			played.Add(stateName);
			nextTime = normalizedTime * Length(stateName);
			fadeTime = 0f;
			fadeLength = transitionDuration * Length(state);
		}

		// Ends the recorder's playback mode (StartPlayback), which this animator never enters: its state goes on.
		public void StopPlayback()
		{
		}

		public bool IsInTransition(int layerIndex) { return next != null; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { m_Name = state, m_Time = stateTime, m_Length = Length(state) };
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return next == null ? new AnimatorStateInfo() : new AnimatorStateInfo { m_Name = next, m_Time = nextTime, m_Length = Length(next) };
		}

		float Length(string stateName)
		{
			RuntimeAnimatorController.State s;
			return m_Controller != null && stateName != null && m_Controller.states.TryGetValue(stateName, out s) ? s.length : 1f;
		}

		// A parameter's value whatever its kind (a bool or trigger set is 1).
		float Value(string name)
		{
			int i;
			float f;
			bool b;
			if (ints.TryGetValue(name, out i))
				return i;
			if (floats.TryGetValue(name, out f))
				return f;
			return bools.TryGetValue(name, out b) && b ? 1f : 0f;
		}

		bool Holds(RuntimeAnimatorController.Condition c)
		{
			float v = Value(c.param);
			switch (c.op)
			{
				case "==": return v == c.value;
				case "!=": return v != c.value;
				case ">": return v > c.value;
				case "<": return v < c.value;
				case "!": return v == 0f;
				default: return v != 0f;
			}
		}

		void Go(string to, float duration, float time)
		{
			if (duration <= 0f)
			{
				state = to;
				stateTime = time;
				return;
			}
			next = to;
			nextTime = time;
			fadeTime = 0f;
			fadeLength = duration;
		}

		// Like Unity's update of the state machine: the default state first, a running transition to its end,
		// else the first transition whose conditions hold, else the end of a non-looping state.
		internal override void EngineUpdate()
		{
			RuntimeAnimatorController c = m_Controller;
			if (state == null)
			{
				if (c == null || c.defaultState == null)
					return;
				state = c.defaultState;
				stateTime = 0f;
			}
			float dt = Time.deltaTime * speed;
			stateTime += dt;
			RuntimeAnimatorController.State cur;
			if (c != null && c.states.TryGetValue(state, out cur) && cur.events != null)
				foreach (KeyValuePair<float, string> e in cur.events)
					if (cur.loop ? Math.Floor((stateTime - e.Key) / cur.length) > Math.Floor((stateTime - dt - e.Key) / cur.length) : stateTime - dt < e.Key && e.Key <= stateTime)
						gameObject.SendMessage(e.Value, SendMessageOptions.DontRequireReceiver);
			if (next != null)
			{
				nextTime += dt;
				fadeTime += dt;
				if (fadeTime >= fadeLength)
				{
					state = next;
					stateTime = nextTime;
					next = null;
				}
				return;
			}
			if (c == null)
				return;
			foreach (RuntimeAnimatorController.Transition t in c.transitions)
				if ((t.from == null || t.from == state) && Array.TrueForAll(t.when, Holds))
				{
					foreach (RuntimeAnimatorController.Condition w in t.when)
						if (c.triggers.Contains(w.param))
							bools[w.param] = false;
					Go(t.to, t.duration, 0f);
					return;
				}
			RuntimeAnimatorController.State s;
			if (c.states.TryGetValue(state, out s) && !s.loop && s.next != null && stateTime >= s.length)
				Go(s.next, 0f, stateTime - s.length);
		}
	}
}
