/*
 * Drives a boat that carries the player through a tilt section. AttachPlayerAndGo parents the boat
 * to the center lane's run object and the player to m_Seat. It then raises Tilt3Start, starts a
 * looping idle effect, and moves the animator from Tilt3_Enter to Tilt3_Idle after
 * m_StartIdleAnimTime. DetachPlayerAndStop undoes this, plays a finish effect and despawns the
 * boat three seconds later. m_CurMoveBase and m_IdleParticleTransform carry state between these
 * calls, and GameOver and GameRebirth listeners pause and restart the ride while tilting.
 */
using UnityEngine;

public class TiltBoat : MapObjectBase
{
	[SerializeField] private Transform m_Seat = null;
	[SerializeField] private Transform m_FXNode = null;

	[SerializeField] private string m_IdleFXName;
	[SerializeField] private string m_FinishFXName;

	[SerializeField] private float m_StartIdleAnimTime = 1.2f;

	[SerializeField] private Animator m_Animator = null;
	[SerializeField] private string m_FinishPlayerFXNode = null;

	private Transform m_CurMoveBase = null;
	private Transform m_IdleParticleTransform = null;

	#region Override functions

	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}

	#endregion

	public override void Awake()
	{
		base.Awake();
		EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, OnEventDie);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirth, OnEventRebirth);
	}

	/// <summary>
	/// Without m_Seat or a center run object, the player is not attached and no event fires, but
	/// the idle effect and animation still start.
	/// </summary>
	public void AttachPlayerAndGo()
	{
		if (null != m_Seat)
		{
			m_CurMoveBase = PlayerController.RunCtrl.Path.GetRunObject(eLineType.Center);
			if (null != m_CurMoveBase)
			{
				Transform playerTransform = PlayerController.BaseTransform;

				// Fix runbase & attach player
				this.cachedTransform.parent = m_CurMoveBase;
				playerTransform.parent = m_Seat;
				playerTransform.localPosition = Vector3.zero;
				playerTransform.localRotation = Quaternion.identity;

				// Send Tilt_Start event
				EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerTilt,
									(int)TiltRoadTrigger.TiltStyle.Type3,
									(int)TiltRoadTrigger.EventType.Tilt3Start,
									new EventParam(this));
			}
		}

		if (null != m_FXNode && 0 < m_IdleFXName.Length)
		{
			m_IdleParticleTransform = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool,
																	m_IdleFXName,
																	Vector3.zero,
																	Quaternion.identity,
																	m_FXNode);
			if (m_IdleParticleTransform)
			{
				// A duration of float.MaxValue keeps the idle particle playing until it is
				// despawned on detach or game over.
				ObjectPoolManager.PlayParticle(m_IdleParticleTransform, float.MaxValue);
			}
		}

		if (null != m_Animator)
		{
			m_Animator.SetInteger(CharAnimParamConvStr.Get(eCharacterAnimParams.MoveState), (int)MoveState.Tilt3_Enter);
			Invoke("ChangeTiltBoatIdleAnimation", m_StartIdleAnimTime);
		}
	}
	
	void ChangeTiltBoatIdleAnimation()
	{
		if(null != m_Animator)
			m_Animator.SetInteger(CharAnimParamConvStr.Get(eCharacterAnimParams.MoveState), (int)MoveState.Tilt3_Idle);		
	}

	public void SetTiltBoatIdleAnimation(float tiltValue)
	{
		if (null != m_Animator)
			m_Animator.SetFloat(CharAnimParamConvStr.Get(eCharacterAnimParams.Direction), tiltValue);
	}

	/// <summary>
	/// Returns the player to m_CurMoveBase, the run object saved by AttachPlayerAndGo, with zero
	/// local position and rotation, so this call relies on an earlier attach.
	/// </summary>
	public void DetachPlayerAndStop()
	{
		if (null != m_Animator)
		{
			m_Animator.SetInteger(CharAnimParamConvStr.Get(eCharacterAnimParams.MoveState), (int)MoveState.Tilt3_End);
		}

		// detach from boat
		m_CachedTransform.parent = null;

		Transform playerTransform = PlayerController.BaseTransform;
		playerTransform.parent = m_CurMoveBase;
		playerTransform.localPosition = Vector3.zero;
		playerTransform.localRotation = Quaternion.identity;
		
		if(null != m_IdleParticleTransform)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, m_IdleParticleTransform, 0);
			m_IdleParticleTransform = null;
		}

		if (0 < m_FinishFXName.Length)
		{
			// The finish effect is parented to the player node named m_FinishPlayerFXNode when one
			// is found; otherwise it spawns unparented at m_FXNode's world position and rotation.
			Transform tFrontSensor = searchAndSetNodeObject(playerTransform);

			Transform finishParticleTransform; 
			if(tFrontSensor == null)
			{
				finishParticleTransform = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool,
																	m_FinishFXName,
																	m_FXNode.position,
																	m_FXNode.rotation,
																	null);
			}
			else
			{
				finishParticleTransform = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool,
																	m_FinishFXName,
																	Vector3.zero,
																	Quaternion.identity,
																	tFrontSensor);
			}
			if (finishParticleTransform)
			{
				ObjectPoolManager.PlayParticle(finishParticleTransform, 0);
			}
		}

		DespawnMySelf(3.0f);
	}

	/// <summary>
	/// Acts only while tilting. It puts the player back on the center run object, pauses the path,
	/// removes the idle effect and stops the animator, leaving the boat where it is.
	/// </summary>
	private void OnEventDie(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// tilting 중일 때만
		if (false == PlayerController.Tilt.Tilting)
		{
			return;
		}

		// base to center
		Transform playerTransform = PlayerController.BaseTransform;
		playerTransform.parent = PlayerController.RunCtrl.Path.GetRunObject(eLineType.Center);
		playerTransform.localPosition = Vector3.zero;
		playerTransform.localRotation = Quaternion.identity;
		
		// runner pause
		PlayerController.RunCtrl.Path.Pause();
		
		// despawn idle particle
		if (null != m_IdleParticleTransform)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, m_IdleParticleTransform, 0);
			m_IdleParticleTransform = null;
		}
		
		// animation pause
		m_Animator.enabled = false;
	}

	/// <summary>
	/// AttachPlayerAndGo re-seats the player, raises Tilt3Start again, spawns a new idle effect and
	/// replays the enter animation; after that the animator is resumed.
	/// </summary>
	private void OnEventRebirth(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// tilting 중일 때만
		if (false == PlayerController.Tilt.Tilting)
		{
			return;
		}

		AttachPlayerAndGo();
		m_Animator.enabled = true;
	}

	/// <summary>
	/// A null or empty node name returns null at once. Otherwise this searches the player's active
	/// hierarchy, root included, and returns the first Transform whose name matches exactly.
	/// </summary>
	public Transform searchAndSetNodeObject(Transform playerTr)
	{
		if(m_FinishPlayerFXNode == null || m_FinishPlayerFXNode.Equals(string.Empty))
		{
			return null;
		}
		
		
		Transform[] trs = playerTr.GetComponentsInChildren<Transform>();
		
		for(int i=0;i<trs.Length;i++)
		{
			if(trs[i].name.Equals(m_FinishPlayerFXNode))
			{
				return trs[i];
			}
		}
		return null;
	}
}
