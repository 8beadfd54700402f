/*
 * Map object that starts a big jump when the player touches it. On trigger it raises an action
 * event chosen by pedal type and starts a pedal effect and sounds. It also hands the inspector
 * jump values to the jump controller and subscribes to player jump events. The jump handler shows
 * camera-front speed effects in the up and down phases. On landing it removes both effects and
 * unsubscribes.
 */
using UnityEngine;

public class BigJumpPedal : MapObjectBase
{
	public enum PEDAL_TYPE
	{
		/// <summary>
		/// 버튼
		/// </summary>
		Button	= 0,
		/// <summary>
		/// 잎
		/// </summary>
		Leaf	= 1,
	}


	#region 변수
	/// <summary>
	/// Jump tuning copied into the jump controller's value on every trigger: distance and run speed
	/// for the up, stay and down phases, plus height and skip speed and damping.
	/// </summary>
	public float				jumpSkipSpeed;
	public float				jumpSkipDamping;
	public float				height;
	public float				upDistance;
	public float				upRunSpeed;
	public float				stayDistance;
	public float				stayRunSpeed;
	public float				downDistance;
	public float				downRunSpeed;
	/// <summary>
	/// 점프 스킵 허용 여부
	/// </summary>
	public bool					canJumpSkip						=	true;
	/// <summary>
	/// 빅점프 타입
	/// </summary>
	[SerializeField]
	protected eBigJumpType		m_BigJumpType					= 	new eBigJumpType();

	/// <summary>
	/// 카메라 타입
	/// </summary>
	public CameraSelector.CAMERATYPE	camType					=	CameraSelector.CAMERATYPE.BigJump;
    /// <summary>
    /// 캐릭터 모션 관련
    /// </summary>
    public MoveState charMoveState = MoveState.Big_Jump;

	/// <summary>
	/// 캐릭터 사운드
	/// </summary>
	public SoundInfo			characterSoundInfo				=	null;
	/// <summary>
	/// 이펙트 사운드
	/// </summary>
	public SoundInfo			effectSoundInfo					=	null;

	/// <summary>
	/// Effect attached to the player at trigger time. It stays until TurnOffEffect despawns it.
	/// </summary>
	protected Transform			pedalEffect						=	null;

	/// <summary>
	/// Speed effect under the camera's front spot node. At most one is held, and the down-phase
	/// effect replaces the up-phase one.
	/// </summary>
	private Transform			m_bigJumpEffectTr				=	null;

	/// <summary>
	/// 빅점프 페달 타입
	/// </summary>
	[SerializeField]
	public PEDAL_TYPE		pedalType					= 	new PEDAL_TYPE();
	#endregion // 변수



	#region 프로퍼티
	/// <summary>
	/// 빅점프 타입
	/// </summary>
	public eBigJumpType	bigJumpType
	{
		get					{	return	m_BigJumpType;		}
	}
	#endregion // 프로퍼티



	#region 함수
	public void TurnOffEffect()
	{
		if(pedalEffect != null)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, pedalEffect, 0 );
			pedalEffect	= null;
		}
	}

	/// <summary>
	/// Returns true only when the collider's tag passes the player check. Any other collider leaves
	/// the pedal untouched.
	/// </summary>
	protected override bool ProcessTriggerEnter( Collider kCollider )
	{
		if( CheckCollisionFromPlayer(kCollider.tag) == true )
		{
			//	빅점프 사운드
			if ((int)pedalType == (int)PEDAL_TYPE.Button)
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, new EventParam[] { (int)VARIOUS_ACTION_TYPE.SJUMP });
			}
			else
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, new EventParam[] { (int)VARIOUS_ACTION_TYPE.SLEAF });
			}


			if(m_SpawnEffectObjectName.Length > 0)
			{
				// The float.MaxValue lifetime keeps the effect alive until it is despawned
				// explicitly.
				pedalEffect	= PlayerController.Effect.PlayFX(m_SpawnEffectObjectName, m_FXNodeKey, float.MaxValue );
			}

			if(false == string.Equals(effectSoundInfo.itemName, "NONE"))
			{
				GameObjectSingleton<SoundManager>.Instance.Play(effectSoundInfo.itemName);
			}

			// OnEventJump removes this listener on landing, which is also where the effects
			// started here are cleaned up.
			EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerJump, (EventManager.EventDelegate)OnEventJump);

			//-----------------------------------------------------------------------------------------
			// 빅점프 구현
			CharacterManagerValue	value	= new CharacterManagerValue();
			value.jumpUpRunSpeed		= upRunSpeed;
			value.jumpUpDistance		= upDistance;
			value.jumpStayRunSpeed		= stayRunSpeed;
			value.jumpStayDistance		= stayDistance;
			value.jumpDownRunSpeed		= downRunSpeed;
			value.jumpDownDistance		= downDistance;
			value.jumpHeight			= height;
			value.jumpSkipSpeed			= jumpSkipSpeed;
			value.jumpSkipDamping		= jumpSkipDamping;
            value.bigJumpMoveState      = charMoveState;

			//----------------------------------------
			PlayerController.JumpCtrl.BigJumpCancelSetting(canJumpSkip == false);
			PlayerController.JumpCtrl.BigJump(bigJumpType, value, camType, true);

			if(characterSoundInfo!=null && characterSoundInfo.itemName!=string.Empty)
			{
				InGameManager.PlayCharacterSound(characterSoundInfo.itemName, false);
			}
			return	true;
		}

		return	false;
	}

	/// <summary>
	/// 점프 이벤트 처리
	/// </summary>
	/// <param name="type"></param>
	/// <param name="pars"></param>
	private void OnEventJump(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// The first parameter is the jump type and the second the jump state, both read as ints.
		PlayerJumpController.JUMPTYPE	jumptype	= (PlayerJumpController.JUMPTYPE)pars[0].ival;
		PlayerJumpController.JUMPSTATE	jumpstate	= (PlayerJumpController.JUMPSTATE)pars[1].ival;

		if(jumptype		!= PlayerJumpController.JUMPTYPE.Big)				{	return;		}

		switch(jumpstate)
		{
		case PlayerJumpController.JUMPSTATE.Up:
			{
				if(m_BigJumpType == eBigJumpType.eBigJumpEffect)
				{
					showBigJumpEffect("E_Jump_Speed_01");
				}
			}
			break;
		case PlayerJumpController.JUMPSTATE.Stay:
			{
			}
			break;
		case PlayerJumpController.JUMPSTATE.Down:
			{
				if(m_BigJumpType == eBigJumpType.eBigJumpEffect)
				{
					showBigJumpEffect("E_Jump_Speed_02");
				}
			}
			break;
		case PlayerJumpController.JUMPSTATE.Landing:
			{
				TurnOffEffect();
				hideBigJumpEfffect();

				EventManager.UnregisterListener(EventManager.EVENTTYPE.PlayerJump, (EventManager.EventDelegate)OnEventJump);
			}
			break;
		}
	}
	#endregion // 함수

	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}

	/// <summary>
	/// 빅점프 이펙트
	/// </summary>
	/// <param name="effectName">노드 이펙트 이름</param>
	 private void showBigJumpEffect(string effectName)
	{
		// Removing any earlier effect first means at most one speed effect exists at a time.
		hideBigJumpEfffect();

		Transform 		tranform	= CameraSelector.GetSpotNode(CameraSpotNode.NODETYPE.Front);
		m_bigJumpEffectTr 			= ObjectPoolManager.SpawnObject( SpawnPoolType.FXPool,
																	 effectName,
																	 Vector3.zero,
																	 Quaternion.identity,
																	 tranform );
		// The local pose is reset so the effect sits exactly on the spot node at unit scale,
		// whatever pose the pooled instance carried.
		m_bigJumpEffectTr.localPosition	= Vector3.zero;
		m_bigJumpEffectTr.localRotation	= Quaternion.Euler(Vector3.zero);
		m_bigJumpEffectTr.localScale	= Vector3.one;
	}

	/// <summary>
	/// 빅점프 이펙트 삭제
	/// </summary>
	private void hideBigJumpEfffect()
	{
		// Unity's object bool check is also false for a destroyed transform, so such an effect is
		// not despawned.
		if(m_bigJumpEffectTr)
		{
			ObjectPoolManager.Despawn(SpawnPoolType.FXPool, m_bigJumpEffectTr, 0f);
			m_bigJumpEffectTr		=	null;
		}
	}
}
