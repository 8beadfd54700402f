/*
 * Group of obstacles played together. Initialize points each obstacle at this pattern,
 * SpawnDazzleSightObstacle spawns them all, and CheckStopPattern tells the manager once none is
 * playing.
 */
using System;
using UnityEngine;

[Serializable]
public class DazzleSightPattern
{
	/// <summary>
	/// Shared by every pattern and set from DazzleSightManager.Awake.
	/// </summary>
	private static DazzleSightManager ms_DazzleSightManager;

	[SerializeField] private DazzleSightObstacleInfo[] m_ObstaclesInfo;

	public static void SetDazzleSightPatternManager(DazzleSightManager manager)
	{
		ms_DazzleSightManager = manager;
	}

	public void Initialize()
	{
		if (null != m_ObstaclesInfo)
		{
			for (int i = 0; i < m_ObstaclesInfo.Length; ++i)
			{
				if (null != m_ObstaclesInfo[i])
				{
					m_ObstaclesInfo[i].SetDazzleSightPatternParent(this);
				}
			}
		}
	}

	public void SpawnDazzleSightObstacle()
	{
		if (null != m_ObstaclesInfo)
		{
			for (int i = 0; i < m_ObstaclesInfo.Length; ++i)
			{
				if (null != m_ObstaclesInfo[i])
				{
					m_ObstaclesInfo[i].Spawn();
				}
			}
		}
	}

	public void CheckStopPattern()
	{
		// With three obstacles of which one still plays, this returns early; the last one to stop
		// triggers the manager's Stop.
		for (int i = 0; i < m_ObstaclesInfo.Length; ++i)
		{
			if (null != m_ObstaclesInfo[i]
			    && m_ObstaclesInfo[i].isPlaying)
			{
				return;
			}
		}

		// 모든 오브젝트가 재생이 끝났다면 매니져에게 끝난 사실을 알린다.
		ms_DazzleSightManager.Stop();
	}
}
