// Stand-in for Unity's Animator: keeps its parameters and the current state (set by Play/CrossFade) and advances
// normalizedTime with Time.deltaTime × speed. There is no state machine data, so parameters and triggers are kept
// but move no state; every state lasts one second.
using System.Collections.Generic;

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

	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		const float StateLength = 1f;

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
				stateTime = normalizedTime * StateLength;
			state = stateName;
			played.Add(stateName);
			next = null;
		}

		// A hash names a state this animator has played (0: the current state).
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			string name = state;
			if (stateNameHash != 0)
			{
				name = "#" + stateNameHash;
				foreach (string n in played)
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
			nextTime = normalizedTime * StateLength;
			fadeTime = 0f;
			fadeLength = transitionDuration * StateLength;
		}

		// Ends the recorder's playback mode (StartPlayback), which this animator never enters: its state goes on.
		public void StopPlayback()
		{
		}

		public bool IsInTransition(int layerIndex) { return next != null; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { m_Name = state, m_Time = stateTime, m_Length = StateLength };
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return next == null ? new AnimatorStateInfo() : new AnimatorStateInfo { m_Name = next, m_Time = nextTime, m_Length = StateLength };
		}

		internal override void EngineUpdate()
		{
			if (state == null)
				return;
			float dt = Time.deltaTime * speed;
			stateTime += dt;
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
			}
		}
	}
}
