/*
 * Per-obstacle settings within a pattern. Spawn takes a pooled object by name, reparents it under
 * the root with a zeroed local transform, links it back and plays it. Stop, reached from
 * DazzleSight.Stop, returns the object to the pool and asks the parent pattern whether any of its
 * obstacles is still playing.
 */
using System;
using UnityEngine;

[Serializable]
public class DazzleSightObstacleInfo
{
	[SerializeField] private string m_ObstacleName;
	public string obstacleName { get; private set; }

	[SerializeField] private Transform m_ObstacleRoot;
	public GameObject obstacleRoot { get; private set; }

	private DazzleSightPattern m_DazzleSightPatternParent;
	private Transform m_SpawnDazzleSight;

	public bool isPlaying { get; private set; }

	public void SetDazzleSightPatternParent(DazzleSightPattern patternParent)
	{
		m_DazzleSightPatternParent = patternParent;
	}

	public void Spawn()
	{
		// 존재하지 않는 빌보드 오브젝트는 건너 뛴다.
		if (null == m_ObstacleName || m_ObstacleName.Length == 0)
			return;
		
		

		// 존재하지 않는 빌보드 오브젝트는 건너 뛴다.
		m_SpawnDazzleSight = ObjectPoolManager.SpawnObject(SpawnPoolType.ObstaclePool, m_ObstacleName);
		// Each early return leaves isPlaying false, so this obstacle never holds the pattern open.
		if (null == m_SpawnDazzleSight)
			return;


		DazzleSight dazzleSight = m_SpawnDazzleSight.GetComponent<DazzleSight>();
		if (null == dazzleSight)
			return;
		

		
		// 스폰 장소는 무조건 루트로 변경
		m_SpawnDazzleSight.parent = m_ObstacleRoot;


		// 스폰된 빌보드 슬라임의 Transform 값을 초기화한다.
		m_SpawnDazzleSight.localPosition = Vector3.zero;
		m_SpawnDazzleSight.localRotation = Quaternion.identity;



		dazzleSight.SetParentPattern(this);
		dazzleSight.Play();

		isPlaying = true;
	}


	public void Stop()
	{
		ObjectPoolManager.Despawn(SpawnPoolType.ObstaclePool, m_SpawnDazzleSight);
		m_SpawnDazzleSight = null;

		isPlaying = false;

		// Needs SetDazzleSightPatternParent, called from DazzleSightPattern.Initialize, to have
		// run first.
		m_DazzleSightPatternParent.CheckStopPattern();
	}
}
