/*
 * Runs a moving vehicle obstacle. StartMove switches on its light, particles and Forward clip and
 * marks it active; StopMove and despawn mark it inactive again. Hitting it deals damage scaled by
 * account level. If the hit isn't fatal the player only crashes; otherwise death events fire and
 * the crash death plays, as a jump when the vehicle was active. A GameOver listener plays the Stop
 * clip on a vehicle that is still active.
 */
using UnityEngine;

public class VehicleObstacle : ObstacleBase
{
	public SoundInfo[] stopSound;
	
	[SerializeField] private GameObject m_LightGO;
	[SerializeField] private ParticleSystem m_ParticleSystem;

	public AttachParticleNodeInfo m_AttachParticleNodeInfo;

	private bool m_Active;
	private bool m_Crash;

	/// <summary>
	/// Kept in a field so OnDestroy unregisters the same delegate instance that Awake registered.
	/// </summary>
	EventManager.EventDelegate m_GameOverDele;


	public override void Awake ()
	{
		base.Awake ();
		m_GameOverDele = new EventManager.EventDelegate(OnGameOver);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, m_GameOverDele);
	}

	void OnDestroy()
	{
		EventManager.UnregisterListener(EventManager.EVENTTYPE.GameOver, m_GameOverDele);
	}

	private void OnGameOver(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		if (m_Crash
		    || !m_Active)
		{
			return;
		}

		if ( null != m_CachedAnimation && false != m_CachedAnimation.GetClip("Stop"))
		{
			m_CachedAnimation.Play("Stop");
		}
	}

	public override bool ProcessDie ()
	{
		float finalDamage = m_damage;
		
		// No account counts as difficulty 8, which gives full damage. Levels 7 and below take 80%,
		// so m_damage 50 at level 5 becomes 40.
		int difficulty = (null == GameInfoManager.GetAccount()) ? 8 : (int)(GameInfoManager.GetAccount().level);
		if (difficulty <= 7)
		{
			finalDamage *= 0.8f;
		}
		
		if (InGameManager.IsGameOver)
		{
			return true;
		}

		// Non-fatal hit: CrashPlayer is given the scaled damage and false is returned, so no death
		// events fire.
		if (false == InGameParameters.isReadyToDie(finalDamage))
		{
			CrashPlayer(finalDamage);
			return false;
		}

		// 이벤트 발행
		EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyDamaged, new EventParam[] {finalDamage, true});
		EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousDeath, new EventParam[] {(int)VARIOUS_DEATH_TYPE.CLASH_DIE});
		
		// 차량 후면 부딪혔을 때, Crash 모션
		if ( null != m_CachedAnimation && false != m_CachedAnimation.GetClip("Crash"))
		{
			m_CachedAnimation.Play("Crash");
		}
		
		// 사망 연출
		InGameParameters.lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.CRASH;
		
		if (null != m_DieDirection)
		{
			// A vehicle that is still active when it kills the player passes MoveState.Jump to the
			// death direction.
			if (m_Active)
			{
				m_DieDirection.ShowDie(MoveState.Jump);
			}
			else
			{
				m_DieDirection.ShowDie();
			}
		}
		
		return true;
	}

	public override void OnSpawnEnable ()
	{
		base.OnSpawnEnable ();
		
		if (null != m_LightGO)
		{
			m_LightGO.SetActive(false);
		}
		
		if (null != m_ParticleSystem)
		{
			m_ParticleSystem.Stop();
		}

		if (null != m_AttachParticleNodeInfo)
		{
			m_AttachParticleNodeInfo.SpawnParticle();
			m_AttachParticleNodeInfo.Stop();
		}
	}

	public override void OnDespawnEnable ()
	{
		base.OnDespawnEnable ();
		
		if (null != m_LightGO)
		{
			m_LightGO.SetActive(false);
		}
		
		if (null != m_ParticleSystem)
		{
			m_ParticleSystem.Stop();
		}
		
		if (null != m_AttachParticleNodeInfo)
		{
			m_AttachParticleNodeInfo.DespawnParticle();
		}
		
		m_Active = false;
	}
	
	public override void StartMove()
	{
		base.StartMove();
		
		m_Active = true;

		if ( null != m_CachedAnimation && false != m_CachedAnimation.GetClip("Forward"))
		{
			m_CachedAnimation.Play("Forward");
		}			

		if (null != m_LightGO)
		{			
			m_LightGO.SetActive(true);
		}

		
		if (null != m_ParticleSystem)
		{
			m_ParticleSystem.Play();
		}

		if (null != m_AttachParticleNodeInfo)
		{
			m_AttachParticleNodeInfo.Play();
		}
	}
	
	public override void StopMove(bool playStopSound)
	{
		base.StopMove(playStopSound);

		if (true == playStopSound)
		{
			// stopSound must be non-null whenever playStopSound is true; each sound played is
			// registered through AddAudioObj.
			for(int i=0; i< stopSound.Length; ++i)
			{
				AddAudioObj(GameObjectSingleton<SoundManager>.Instance.Play(stopSound[i].itemName));
			}
		}

		if (null != m_AttachParticleNodeInfo)
		{
			m_AttachParticleNodeInfo.Stop();
		}
		
		m_Active = false;
	}
}
