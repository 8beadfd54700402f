/*
 * Plays and stops the animation and particle effect on a spawned obstacle; Stop also reports back
 * once to the DazzleSightObstacleInfo that spawned it.
 */
using UnityEngine;

public class DazzleSight : MonoBehaviour
{

	[SerializeField] private Animation m_CachedAnimation;
	[SerializeField] private ParticleSystem m_CachedParticle;
	private DazzleSightObstacleInfo m_Parent;

	public void SetParentPattern(DazzleSightObstacleInfo parent)
	{
		m_Parent = parent;
	}

	public void Play()
	{
		if (null != m_CachedAnimation)
		{
			m_CachedAnimation.Play();
		}

		if (null != m_CachedParticle)
		{
			// Stopping first makes an effect that is already running restart from its beginning.
			if (m_CachedParticle.isPlaying) 
			{
				m_CachedParticle.Stop();
			}
			
			m_CachedParticle.Play();
		}
	}

	public void Stop()
	{
		if (null != m_CachedAnimation)
		{
			m_CachedAnimation.Stop();
		}

		if (null != m_CachedParticle)
		{
			m_CachedParticle.Stop();
		}

		if (null != m_Parent)
		{
			m_Parent.Stop();
			// Clearing the link keeps a second Stop from despawning and reporting again.
			m_Parent = null;
		}
	}
}
