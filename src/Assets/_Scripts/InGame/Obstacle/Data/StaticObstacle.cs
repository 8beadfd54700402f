/*
 * Creates and plays an obstacle's attached particles as soon as it spawns, without waiting for
 * StartMove, and releases them on despawn.
 */
using UnityEngine;

public class StaticObstacle : ObstacleBase
{
	public AttachParticleNodeInfo m_AttachParticleNodeInfo;

	public override void OnSpawnEnable ()
	{
		base.OnSpawnEnable ();

		if (null != m_AttachParticleNodeInfo)
		{
			m_AttachParticleNodeInfo.SpawnParticle();
			m_AttachParticleNodeInfo.Play();
		}
	}

	public override void OnDespawnEnable ()
	{
		base.OnDespawnEnable ();

		if (null != m_AttachParticleNodeInfo)
		{
			m_AttachParticleNodeInfo.DespawnParticle();
		}
	}
}
