// Stand-in for Unity's ParticleSystem (Unity 4 properties): Play/Stop/Clear state and playback time; a non-looping
// system stops after startDelay + duration + startLifetime (its last particles).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		[SerializeField] float m_Duration = 5f;
		[SerializeField] bool m_Loop = true;
		[SerializeField] bool m_PlayOnAwake = true;
		[SerializeField] float m_StartDelay;
		[SerializeField] float m_StartLifetime = 5f;
		[SerializeField] Color m_StartColor = Color.white;

		bool playing, touched;
		int lastFrame = -2;
		float playTime;

		public float duration { get { return m_Duration; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public float startDelay { get { return m_StartDelay; } set { m_StartDelay = value; } }
		public Color startColor { get { return m_StartColor; } set { m_StartColor = value; } }
		public bool isPlaying { get { return playing && gameObject.activeInHierarchy; } }

		ParticleSystem[] Family(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>() : new ParticleSystem[] { this };
		}

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Family(withChildren))
			{
				p.touched = true;
				if (!p.playing)
					p.playTime = 0f;
				p.playing = true;
			}
		}

		public void Stop() { Stop(true); }

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem p in Family(withChildren))
			{
				p.touched = true;
				p.playing = false;
			}
		}

		// Clear removes the particles alive: a system whose emission is over has nothing left to show.
		public void Clear() { Clear(true); }

		public void Clear(bool withChildren)
		{
			foreach (ParticleSystem p in Family(withChildren))
				if (p.playing && !p.m_Loop && p.playTime >= p.m_StartDelay + p.m_Duration)
					p.playing = false;
		}

		internal override void EngineUpdate()
		{
			// On each activation (no update last frame) the system starts over: playing when Play On Awake,
			// unless a script already played or stopped it since.
			if (Time.frameCount > lastFrame + 1 && !touched)
			{
				playing = m_PlayOnAwake;
				playTime = 0f;
			}
			lastFrame = Time.frameCount;
			touched = false;
			if (!playing)
				return;
			playTime += Time.deltaTime;
			if (!m_Loop && playTime >= m_StartDelay + m_Duration + m_StartLifetime)
				playing = false;
		}
	}
}
