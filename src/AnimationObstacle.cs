/*
 * Swaps an obstacle's box collider to a separate surprise box while a Surprise animation plays,
 * and restores the authored box each time the pooled object is spawned again. It also runs an
 * optional attached particle node through the spawn, move and despawn callbacks. When movement
 * stops, it plays a list of sounds.
 */
using UnityEngine;

public class AnimationObstacle : ObstacleBase
{
	public SoundInfo[]	stopSound;

	//It is for Surprise
	Bounds	m_OriBound;
	[SerializeField]
	protected Bounds	m_SurpriseBounds;
	protected BoxCollider m_CachedCollider;
	
    public AttachParticleNodeInfo m_AttachParticleNodeInfo = null;
	
	public override void Awake()
	{
		base.Awake();

		m_CachedCollider = collider as BoxCollider;
		if(CommonDebugLog.IsEnable())
		{
			if(null == m_CachedCollider)
				CommonDebugLog.LogException("Can't find BoxCollider : " + name);
		}

		// Keeps the authored collider box so that OnSpawnEnable can undo the surprise resize on
		// reused pooled instances.
		m_OriBound.center = m_CachedCollider.center; 
		m_OriBound.size = m_CachedCollider.size; 
	}

	public override void StartMove()
	{
		base.StartMove();

		// The collider grows to the surprise box only when the animation has a clip with that
		// name; otherwise the authored box stays.
		if(null != m_CachedAnimation && m_CachedAnimation.GetClip("Surprise"))
		{
			m_CachedCollider.center = m_SurpriseBounds.center;
			m_CachedCollider.size = m_SurpriseBounds.size;

			m_CachedAnimation.Play("Surprise");
		}
		
		if(m_AttachParticleNodeInfo != null)
			m_AttachParticleNodeInfo.Play();
	}

	public override void OnSpawnEnable()
	{
		base.OnSpawnEnable();

		m_CachedCollider.center = m_OriBound.center;
		m_CachedCollider.size = m_OriBound.size;

        if (m_AttachParticleNodeInfo != null)
        {
            // The particle is created at spawn but held stopped; StartMove starts it.
            m_AttachParticleNodeInfo.SpawnParticle();
            m_AttachParticleNodeInfo.Stop();
        }
    }

    public override void OnDespawnEnable()
    {
        base.OnDespawnEnable();

        if (m_AttachParticleNodeInfo != null)
        {
            m_AttachParticleNodeInfo.DespawnParticle();
        }
    }

	public override void StopMove(bool playStopSound)
	{
		base.StopMove(playStopSound);

		for(int i = 0; i < stopSound.Length; ++i)
		{
			// Each sound's handle is passed to AddAudioObj.
			AddAudioObj(GameObjectSingleton<SoundManager>.Instance.Play(stopSound[i].itemName));
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		if(Application.isPlaying == false)
		{
			// Drawn only in edit mode. The box is offset by world position alone and ignores
			// rotation and scale.
			Gizmos.DrawWireCube(cachedTransform.position + m_SurpriseBounds.center, m_SurpriseBounds.size);
		}
	}
}
