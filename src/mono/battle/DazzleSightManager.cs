/*
 * Singleton that picks one serialized pattern at random and spawns its obstacles. It refuses new
 * plays until the pattern reports, through Stop, that none of its obstacles is still playing.
 * Awake registers itself with DazzleSightPattern and links each non-null pattern to its obstacles.
 */
using System;
using UnityEngine;

public class DazzleSightManager : MonoBehaviour
{

	public static DazzleSightManager Instance { get; private set; }

	[SerializeField] private DazzleSightPattern[] m_DazzleSightPatterns;
	private DazzleSightPattern m_CurPlayingPattern;

	public bool IsPlaying { get; private set; }
	
	public void Initialize()
	{
		

	}

	private void Awake()
	{
		Instance = this;
		DazzleSightPattern.SetDazzleSightPatternManager(this);
		if (null != m_DazzleSightPatterns)
		{
			for (int i = 0; i < m_DazzleSightPatterns.Length; ++i)
			{
				if (null != m_DazzleSightPatterns[i])
				{
					m_DazzleSightPatterns[i].Initialize();
				}
			}
		}
	}

	public void Play()
	{
		if (IsPlaying)
		{
			return;
		}

		// The upper bound of Range is exclusive, so with three patterns the index is 0, 1 or 2.
		int randomIndex = UnityEngine.Random.Range(0, m_DazzleSightPatterns.Length);
		m_CurPlayingPattern = m_DazzleSightPatterns[randomIndex];
		if (null != m_CurPlayingPattern)
		{
			m_CurPlayingPattern.SpawnDazzleSightObstacle();

			// A null slot leaves IsPlaying false, so the next Play draws again.
			IsPlaying = true;
		}
	}

	public void Stop()
	{
		IsPlaying = false;
		m_CurPlayingPattern = null;
	}
}
