/*
 * Keeps the start gate's attached particles in step with its life: they are created and stopped at
 * spawn, played once the gate starts moving, and released at despawn.
 */
using UnityEngine;

public class StartGateObstacle : AnimationObstacle
{
	public AttachParticleNodeInfo attachParticleNodeInfoBase;

	public override void Awake ()
	{
		base.Awake ();
	}

	public override void StartMove ()
	{
		base.StartMove ();

		if (null != attachParticleNodeInfoBase)
		{
			attachParticleNodeInfoBase.Play();
		}
	}
	
	public override void OnSpawnEnable ()
	{
		base.OnSpawnEnable ();

		if (null != attachParticleNodeInfoBase)
		{
			// Spawned before Stop, so the particles exist but stay idle until StartMove.
			attachParticleNodeInfoBase.SpawnParticle();
			attachParticleNodeInfoBase.Stop();
		}
	}

	public override void OnDespawnEnable ()
	{
		base.OnDespawnEnable ();

		if (null != attachParticleNodeInfoBase)
		{
			attachParticleNodeInfoBase.DespawnParticle();
		}
	}
}
