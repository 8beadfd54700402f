// Stand-in for Unity's legacy Animation, AnimationState, AnimationClip and WrapMode: a played clip runs for its
// length with Time.deltaTime, then stops (Once/Default), loops (Loop/PingPong) or holds (ClampForever).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	public class AnimationClip : Object
	{
		[SerializeField] float m_Length = 1f;
		[SerializeField] internal WrapMode m_WrapMode;

		public float length { get { return m_Length; } }
	}

	public class AnimationState
	{
		internal bool playing;
		internal AnimationClip clip;
		internal float time;
		internal WrapMode wrapMode;

		public string name { get; internal set; }

		internal float length { get { return clip != null ? clip.length : 0f; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		[SerializeField] AnimationClip m_Animation;
		[SerializeField] AnimationClip[] m_Animations = new AnimationClip[0];
		[SerializeField] WrapMode m_WrapMode;
		[SerializeField] bool m_PlayAutomatically = true;

		List<AnimationState> states;
		bool touched;
		int lastFrame = -2;

		List<AnimationState> States
		{
			get
			{
				if (states == null)
				{
					states = new List<AnimationState>();
					if (m_Animations != null)
						foreach (AnimationClip c in m_Animations)
							if (c != null)
								AddClip(c, c.name);
					if (m_Animation != null && Find(m_Animation.name) == null)
						AddClip(m_Animation, m_Animation.name);
				}
				return states;
			}
		}

		AnimationState Find(string name)
		{
			foreach (AnimationState s in States)
				if (s.name == name)
					return s;
			return null;
		}

		void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = Find(newName);
			if (s == null)
			{
				s = new AnimationState { name = newName };
				States.Add(s);
			}
			s.clip = clip;
			s.wrapMode = clip.m_WrapMode != WrapMode.Default ? clip.m_WrapMode : m_WrapMode;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = Find(name);
			return s != null ? s.clip : null;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in States)
					if (s.playing)
						return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = Find(name);
			return s != null && s.playing;
		}

		public bool Play() { return m_Animation != null && Play(m_Animation.name); }

		// Play stops the other clips; a clip already playing goes on without rewinding, as in Unity.
		public bool Play(string animation)
		{
			AnimationState s = Find(animation);
			if (s == null)
				return false;
			foreach (AnimationState o in States)
				if (o != s)
					o.playing = false;
			if (!s.playing)
				s.time = 0f;
			s.playing = true;
			touched = true;
			return true;
		}

		public void Stop()
		{
			touched = true;
			foreach (AnimationState s in States)
			{
				s.playing = false;
				s.time = 0f;
			}
		}

		public IEnumerator GetEnumerator() { return States.GetEnumerator(); }

		internal override void EngineUpdate()
		{
			// On each activation (no update last frame) the clips start over with the default one when Play
			// Automatically is set, unless a script already played or stopped them since.
			if (Time.frameCount > lastFrame + 1 && !touched)
			{
				foreach (AnimationState s in States)
				{
					s.playing = false;
					s.time = 0f;
				}
				if (m_PlayAutomatically)
					Play();
			}
			lastFrame = Time.frameCount;
			touched = false;
			float dt = Time.deltaTime;
			foreach (AnimationState s in States)
			{
				if (!s.playing)
					continue;
				s.time += dt;
				if ((s.wrapMode == WrapMode.Once || s.wrapMode == WrapMode.Default) && s.time >= s.length)
				{
					s.playing = false;
					s.time = 0f;
				}
			}
		}
	}
}
