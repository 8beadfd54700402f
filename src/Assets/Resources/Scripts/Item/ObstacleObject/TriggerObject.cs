using UnityEngine;

/// <summary>
/// Trap object triggered by the player.
/// </summary>
public class TriggerObject : MapObjectBase
{
    // Cached animation
    private Animation m_CachedAnimation;

    // If a trap object is bomb trap, have this sound info.
    public SoundInfo bombSound;

    public override void Awake()
    {
		base.Awake();
		m_CachedAnimation = animation;
    }

	#region Override functions

	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}

	#endregion

    public override void OnSpawnEnable()
    {
		base.OnSpawnEnable();
		if (null != m_CachedAnimation.GetClip("Idle"))
		{
			m_CachedAnimation.Play("Idle");
		}
    }

    protected override bool ProcessTriggerEnter(Collider kCollider)
    {
		// Check whether collider tag is player.
		if( base.ProcessTriggerEnter(kCollider) == true )
		{
			if(bombSound != null)
			{
				if(bombSound.category != eSoundCategory.NONE)
				{
					if(m_AudioMoveObject != null && m_AudioMoveObject.IsPlaying())
					{
						m_AudioMoveObject.Stop();
					}

					m_AudioMoveObject = GameObjectSingleton<SoundManager>.Instance.Play(bombSound.itemName,cachedTransform);
					
					if(m_AudioMoveObject != null && m_AudioMoveObject.audioItem.Loop == 0)
					{
						m_AudioMoveObject = null;			
					}
				}
			}

			// Send event
			EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, (int)VARIOUS_ACTION_TYPE.STRIGGER);
			// Play animation
			if (null != m_CachedAnimation && m_CachedAnimation.GetClip("Crash"))
			{
				m_CachedAnimation.Play("Crash");
			}
			return true;
		}

		return false;
    }
}
