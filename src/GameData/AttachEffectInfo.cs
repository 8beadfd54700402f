/*
 * Spawns a named particle from the FX pool under a player FX node, plays it, and despawns it
 * later. Only the latest spawned instance is tracked, and by default Play despawns the previous
 * one first.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AttachEffectInfo
{
	[SerializeField]
	private eFXNodeKey m_FXNodeKey;
	
	[SerializeField]
	private string m_ParticleSysName;

	private Transform m_SpawnedParticle;

	private AttachEffectInfo()
	{
		m_FXNodeKey = eFXNodeKey.None;
		m_ParticleSysName = null;
	}

	//-----------------------------------------------------------
	// 초기화 / 시뮬레이트
	//-----------------------------------------------------------
	
	public eFXNodeKey FXNodeKey
	{
		get { return m_FXNodeKey; }
		set { m_FXNodeKey = value; }
	}

	public Transform SpawnedParticle
	{
		get { return m_SpawnedParticle; }
	}
	
	public void Initialize()
	{
		m_SpawnedParticle = null;
	}
	
	public void Cleanup()
	{
		EndPlay();
	}

	//-----------------------------------------------------------
	// 플레이
	//-----------------------------------------------------------

	public void Play(float playTime = float.MaxValue, bool endPlayCall = true)
	{
		// A null name means no effect is configured, so Play does nothing and leaves any current
		// instance alone.
		if (m_ParticleSysName == null)
			return;
		// With endPlayCall false, the reference is overwritten without a despawn, so the previous
		// instance is no longer reachable from here.
		if( endPlayCall ) EndPlay();
		m_SpawnedParticle = ObjectPoolManager.SpawnObject(
			SpawnPoolType.FXPool,
			m_ParticleSysName,
			Vector3.zero,
			Quaternion.identity,
			PlayerController.Prefab.GetFXNode(m_FXNodeKey)
			);
		// The spawn result is checked before playing, so a failed spawn leaves the field empty
		// instead of playing on nothing.
		if (m_SpawnedParticle)
		{
			ObjectPoolManager.PlayParticle(m_SpawnedParticle,playTime);
		}
	}
	
	public void EndPlay()
	{
		if (m_SpawnedParticle != null)
		{
			ObjectPoolManager.Despawn(
				SpawnPoolType.FXPool,
				m_SpawnedParticle,
				0.0f
				);
			// Clearing the reference makes a second EndPlay or Cleanup call do nothing.
			m_SpawnedParticle = null;
		}
	}
}
