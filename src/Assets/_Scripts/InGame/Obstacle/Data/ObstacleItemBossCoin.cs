/*
 * Runs a pooled pickup that a boss drops. StartAppear sends it on a jump from a start point to an
 * end point. When the jump ends, StopAppear starts it moving and, if a CtrlMoveOnPath is attached,
 * puts it on the item line nearest its current position. Each frame it spins its coin model and,
 * while the breaking flag is set, runs the breaking step. When the player touches it, ProcessDie
 * picks sound, effect and events by coinType and then despawns it at once. OnEnable clears the
 * breaking flag and the spin so a reused object starts fresh.
 */
using UnityEngine;
using System.Collections;

public class ObstacleItemBossCoin : ObstacleBase
{
	/// <summary>
	/// Sound played on pickup by the Capsule and both potion types; for potions it also picks which
	/// life effect is spawned.
	/// </summary>
	[SerializeField] protected eSoundEffectItem m_EffectItem;
	[HideInInspector] public CtrlMovePattern ctrlMovePattern;
	[HideInInspector] public CtrlMoveOnPath ctrlMoveOnPath;

	// Animation
	private Animator m_Animator;
	
	/// <summary>
	/// Chooses the reward branch in ProcessDie; a value with no case there gives no reward and the
	/// coin is just despawned.
	/// </summary>
	[SerializeField] private BossCoinType coinType;

	[SerializeField] private Transform m_CoinTransform;
	/// <summary>
	/// Degrees per second about the local up axis; at 270 and 60 frames per second each frame turns
	/// about 4.5 degrees, so a full turn takes about 1.33 seconds.
	/// </summary>
	[SerializeField] private float m_RotateSpeed = 270.0f;

	public override void Awake ()
	{
		base.Awake ();
		m_Animator = CommonUtil.GetFirstComponent<Animator>(transform);

		// Either may be null. ctrlMoveOnPath is checked before each use, but StartAppear calls
		// ctrlMovePattern unchecked, so a coin that goes through StartAppear needs a
		// CtrlMovePattern.
		ctrlMovePattern = GetComponent<CtrlMovePattern>();
		ctrlMoveOnPath = GetComponent<CtrlMoveOnPath>();
	}

	public override void Start ()
	{
		base.Start ();
	}

	public override void OnEnable ()
	{
		base.OnEnable ();
		
		m_IsStartedBreakingSystem = false;

        // Pooled coins come back with the rotation of their last use, so the spun model is reset
        // to identity here.
        resetRotationDegree();
	}

	public override void OnSpawnEnable ()
	{
		base.OnSpawnEnable ();
	}

	public override void Update()
	{
		base.Update();

		if (m_IsStartedBreakingSystem)
		{
			ComputeBreakingSystem();
		}

		if (null != m_CoinTransform)
		{
			m_CoinTransform.Rotate(Vector3.up, m_RotateSpeed * Time.deltaTime);
		}
	}

	public override SpawnPoolType GetSpawnPoolType ()
	{
		return SpawnPoolType.IngameItemPool;
	}

	protected override bool ProcessTriggerEnter (Collider kCollider)
	{
		// Only reacts while the coin has a parent transform; this returns true even when
		// ProcessDie then declines the pickup.
		if (CheckCollisionFromPlayer(kCollider.tag) && cachedTransform.parent)
		{
			ProcessDie();

			return true;
		}

		return false;
	}

	protected override bool ProcessCollisionEnter (Collision kCollision)
	{
		return true;
	}
	
	public override bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint)
	{
		// 부딪히는 대상에 따른 다른 충돌처리 (기본적으로는 플레이어에 대하여 처리)
		return true;
	}

	public override bool ProcessDie ()
	{
		// Pickups are refused after game over or while PlayerController.Ani.Is_Rigid_Hit() is
		// true; the coin is then not despawned here.
		if (InGameManager.IsGameOver)
		{
			return false;
		}
		
		if (PlayerController.Ani.Is_Rigid_Hit())
		{
			return false;
		}
		
		ClearAudioObjList();

		if (null != ctrlMoveOnPath)
		{
			ctrlMoveOnPath.OnStopMoveOnPath();
		}

		switch(coinType)
		{
		case BossCoinType.Capsule:

			// The pickup effect plays only when an effect name is set and the FX node key isn't
			// the enum's default value.
			if (0<m_SpawnEffectObjectName.Length && default(eFXNodeKey) != m_FXNodeKey)
			{
				PlayerController.Effect.PlayFX(m_SpawnEffectObjectName, m_FXNodeKey);
			}

			if (eSoundEffectItem.NONE != m_EffectItem)
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_EffectItem));
			}

			// 캡슐 획득
			// 이벤트 발행
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCapsuleIngame, new EventParam[]{1, 0});
			break;
		case BossCoinType.NormalCoin:

			GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_coin));

			// The three coin kinds differ only in sound pitch clip and the CoinState sent with
			// CatchCoin; each raises UpdateCoinCount right after it.
			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCoin, new EventParam[]{(int)Coin.CoinState.Cherry, 1, true});
			EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount, new EventParam[]{});

			// 일반 코인 획득
			// 이벤트 발행
			break;
		case BossCoinType.RainBowCoin:

			GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_coin_m));

			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCoin, new EventParam[]{(int)Coin.CoinState.RainBowCoin, 1, true});
			EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount, new EventParam[]{});
			break;
		case BossCoinType.GoldBullion:

			GameObjectSingleton<SoundManager>.Instance.PlayPitch(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_coin_l));

			EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchCoin, new EventParam[]{(int)Coin.CoinState.GoldBullion, 1, true});
			EventManager.InvokeEvent(EventManager.EVENTTYPE.UpdateCoinCount, new EventParam[]{});
			break;
		case BossCoinType.BigPotion:

			// Healing goes through the skill event for HealingItem. When that lookup gives None,
			// neither the heal event nor the character voice is raised, but the m_EffectItem sound
			// still plays. BigPotion passes 0.0f, SmallPotion 1.0f.
			SkillEventManager.SkillEventType skillCamp = IngameItemBase.GetItemSkillEventType(InGameItemType.HealingItem);			
			if (SkillEventManager.SkillEventType.None != skillCamp)
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(skillCamp, new EventParam[]{0.0f});
			}

			if (eSoundEffectItem.NONE != m_EffectItem)
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_EffectItem));
			}

			if (SkillEventManager.SkillEventType.None != skillCamp)
			{
				string soundId = ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.game_c_get_item);
				InGameManager.PlayCharacterSound(soundId, true);
			}

			// 큰 포션 획득(because of CtrlBossBase.cs)
			Transform effectUISpawnRoot = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom);

			Transform tNGUIEffect;
			// The life effect is picked by m_EffectItem, not coinType. game_item_hp_big spawns
			// E_Life_Get_Big, game_item_hp_small spawns E_Life_Get_Small, and any other value
			// spawns nothing. The effect is parented to the player's D_Bottom FX node.
			switch(m_EffectItem)
			{
			case eSoundEffectItem.game_item_hp_big:

				tNGUIEffect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Life_Get_Big", Vector3.zero, Quaternion.identity, effectUISpawnRoot);
				if (tNGUIEffect)
				{
					ObjectPoolManager.PlayParticle(tNGUIEffect);
				}

				break;
			case eSoundEffectItem.game_item_hp_small:

				tNGUIEffect = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Life_Get_Small", Vector3.zero, Quaternion.identity, effectUISpawnRoot);
				if (tNGUIEffect)
				{
					ObjectPoolManager.PlayParticle(tNGUIEffect);
				}
				break;
			}
			break;
		case BossCoinType.SmallPotion:

			SkillEventManager.SkillEventType skillCamp2 = IngameItemBase.GetItemSkillEventType(InGameItemType.HealingItem);			
			if (SkillEventManager.SkillEventType.None != skillCamp2)
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent(skillCamp2, new EventParam[]{1.0f});
			}

			if (eSoundEffectItem.NONE != m_EffectItem)
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_EffectItem));
			}

			if (SkillEventManager.SkillEventType.None != skillCamp2)
			{
				string soundId = ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.game_c_get_item);
				InGameManager.PlayCharacterSound(soundId, true);
			}

			// 작은 포션 획득(because of CtrlBossBase.cs)
			Transform effectUISpawnRoot1 = PlayerController.Prefab.GetFXNode(eFXNodeKey.D_Bottom);

			Transform tNGUIEffect1;
			switch(m_EffectItem)
			{
			case eSoundEffectItem.game_item_hp_big:
				
				tNGUIEffect1 = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Life_Get_Big", Vector3.zero, Quaternion.identity, effectUISpawnRoot1);
				if (tNGUIEffect1)
				{
					ObjectPoolManager.PlayParticle(tNGUIEffect1);
				}
				
				break;
			case eSoundEffectItem.game_item_hp_small:
				
				tNGUIEffect1 = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, "E_Life_Get_Small", Vector3.zero, Quaternion.identity, effectUISpawnRoot1);
				if (tNGUIEffect1)
				{
					ObjectPoolManager.PlayParticle(tNGUIEffect1);
				}
				break;
			}
			break;
		}
		
		// Every accepted pickup ends here and is despawned with zero delay.
		DespawnMySelf(0.0f);
		
		return true;
	}

	public override void StartAppear (Vector3 _vecStart, Vector3 _vecEnd, float relativeSpeed, CtrlBossBase bossCtrl)
	{
		base.StartAppear (_vecStart, _vecEnd, relativeSpeed, bossCtrl);

		// StopAppear is passed as the callback for when the jump finishes, which chains the appear
		// phase into normal movement.
		ctrlMovePattern.OnStartJumpPattern(_vecStart, _vecEnd, StopAppear);
	}

	public override void StopAppear ()
	{
		StartMove();

		if (null != ctrlMoveOnPath)
		{
			ctrlMoveOnPath.OnCreatePath();
			
			// StartPosition을 기준으로 가까운 아이템 라인 타입을 구한다.
			eLineType eLine = ctrlMoveOnPath.GetLineTypeByPos(transform.position);
			
			ctrlMoveOnPath.OnStartMoveOnPath(eLine);
		}
	}

	public override void StartMove ()
	{
		base.StartMove ();
	}

	public override void StopMove (bool playStopSound)
	{
		base.StopMove (playStopSound);
	}

	protected void ChangeActionState(ACTION_STATE _eState, float _fStep)
	{
		// SetInteger and SetTrigger find parameters by name, so ActionState and Play must match
		// the controller's parameter names.
		m_Animator.SetInteger("ActionState", (int)_eState);
		m_Animator.SetTrigger("Play");
	}
	
	protected IEnumerator OnWaitForActionComplete(ACTION_STATE _eState)
	{
		while (true)
		{
			AnimatorStateInfo animStateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
			// Polls layer 0 once per frame. It finishes only after the state named like _eState
			// reaches 99% of its normalized time, and it keeps waiting for as long as another
			// state is playing.
			if (animStateInfo.IsName(_eState.ToString()))
			{
				if (animStateInfo.normalizedTime >= 99.0f/100.0f)
				{
					break;
				}
			}
			
			yield return 0;
		}
		
		yield break;
	}

    public void resetRotationDegree()
	{
        if (m_CoinTransform == null)
        {
            return;
        }
        m_CoinTransform.localRotation = Quaternion.identity;
	}
}
