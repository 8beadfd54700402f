/*
 * Runs a boss-spawned obstacle that jumps into the lane and lands. The landing callback shows its
 * shadow, starts its effects and sends it along a path. Player contact on a side checker applies a
 * rigid hit, and in stage missions with time damage it cuts the boss timer. Every visual phase
 * goes through ChangeActionState, which drives the Animator's ActionState, ActionStep and Play
 * parameters. Surprise obstacles swap the default collider for one side checker and show that
 * side's effect after a short delay.
 */
using System.Collections;
using UnityEngine;

public class ObstacleBossSpawn : ObstacleBase
{
    /// <summary>
    /// The integer values, not the names, are what ChangeActionState sends to the Animator, so
    /// renumbering an entry changes what the animator receives. OnWaitForActionComplete instead
    /// matches animator state names against the entry names.
    /// </summary>
    public enum OBSTACLE_ACTION_STATE
    {
        None = 0,
        Idle,
        Appear,
        Landing,
        Die_Start = 10,
        Surprise = 20,
    }

    /// <summary>
    /// DoSurpriseAction does nothing unless this is set.
    /// </summary>
    public bool IsSurpriseObstacle;

    /// <summary>
    /// GetAttachParticleInfo searches these entries by particle object name, and entries with a
    /// null objParticle are skipped everywhere.
    /// </summary>
    [SerializeField]
    public AttachParticleInfo[] listAttachParticleInfo;
    [SerializeField]
    public SpawnEffectInfo spawnEffectLanding;
    [SerializeField]
    public SpawnEffectInfo spawnEffectDie;
    [SerializeField]
    public SpawnEffectInfo spawnEffectDieDouble;

    /// <summary>
    /// For listAppearEft, listTimerEft and listUsualEft only each transform's name is used, to find
    /// the attach-particle entry of the same name. timerTime is the delay in ShowTimerEffect before
    /// the timer effects start.
    /// </summary>
    public Transform[] listAppearEft;
    public float timerTime = 0;
    public Transform[] listTimerEft;
    public Transform[] listUsualEft;
    public Transform[] listDieEft;
    [HideInInspector]
    public CtrlMovePattern ctrlMovePattern;
    [HideInInspector]
    public CtrlMoveOnPath ctrlMoveOnPath;

    public GameObject m_shadow;

    public float dieDespawnTime = -1.0f;	// 충돌시 Destroy 처리되기까지의 시간

    /// <summary>
    /// The side checkers stay inactive until DoSurpriseAction turns one on. Their collision-enter
    /// events reach OnCharCheckCollisionEvent through the handler registered in OnEnable.
    /// </summary>
    public Transform dashEffect;
    public BoxCollider defaultCollider;
    public ColliderEvent leftChecker;
    public ColliderEvent rightChecker;
    public GameObject leftSurPriseEffect;
    public GameObject rightSurPriseEffect;

    protected Animator m_Animator;
    protected OBSTACLE_ACTION_STATE m_eActionState;
    protected float m_fActionStep = 0;

    [SerializeField]
    public GameObject objectBody;
    [SerializeField]
    public bool landingBodyDisappearFlag = false;

    [SerializeField]
    public SoundInfo surpriseSound;
    [SerializeField]
    public SoundInfo disappearSound;

    /// <summary>
    /// Assigned through SetBossCtrl. ProcessDie reads and writes its currentBossTime in the
    /// stage-mission time-damage case.
    /// </summary>
    CtrlBossBase bossBase;

    public override void Awake()
	{
		base.Awake();

		// Takes the first Animator that CommonUtil finds from this transform. The movement
		// components must sit on this same object.
		m_Animator = CommonUtil.GetFirstComponent< Animator >(transform);

        ctrlMovePattern = GetComponent<CtrlMovePattern>();
        ctrlMoveOnPath = GetComponent<CtrlMoveOnPath>();
    }


    // Use this for initialization
    public override void Start()
	{
		base.Start();
	}
	

	public override void OnEnable()
	{
		base.OnEnable();

		// Clears the breaking flag on each enable, so a reused pooled instance does not keep
		// running ComputeBreakingSystem from its last life.
		m_IsStartedBreakingSystem	= false;

        StopAllAttachParticle();

        StopCoroutine("DieDespawn");

        if (leftChecker)
        {
            leftChecker.AddColliderEvent(OnCharCheckCollisionEvent);
        }

        if (rightChecker)
        {
            rightChecker.AddColliderEvent(OnCharCheckCollisionEvent);
        }
    }

    public override void OnSpawnEnable()
	{
		base.OnSpawnEnable();

        {
            StopAllAttachParticle();
        }
        if (dashEffect)
        {
            dashEffect.gameObject.SetActive(false);
        }
		
	}

    public override void OnDespawnEnable()
    {
        base.OnDespawnEnable();

        // Stops any pending delayed surprise effect so it cannot activate after the object has
        // left play. It works by name because that coroutine is started by name.
        StopCoroutine("onShowSurprseEffect");

        if (landingBodyDisappearFlag && objectBody != null)
        {
            objectBody.SetActive(true);
        }
    }

	// Update is called once per frame
	public override void Update()
	{
		base.Update();

		if (m_IsStartedBreakingSystem)
		{
			ComputeBreakingSystem();
		}
	}

    public void SelfDie()
    {
        StopAllAttachParticle();

        ClearAudioObjList();

        // Each die effect is spawned with isParent cleared for that one call. The saved value is
        // then put back, so later spawns use the configured setting.
        var isParent = spawnEffectDie.isParent;
        spawnEffectDie.isParent = false;
        spawnEffectDie.Spawn();
        spawnEffectDie.isParent = isParent;

        if (spawnEffectDieDouble != null)
        {
            isParent = spawnEffectDieDouble.isParent;
            spawnEffectDieDouble.isParent = false;
            spawnEffectDieDouble.Spawn();
            spawnEffectDieDouble.isParent = isParent;
        }

        DespawnMySelf(0.0f);
    }

    /// <summary>
    /// Linear search that returns the first entry whose particle GameObject name equals the given
    /// string, or null if none matches.
    /// </summary>
    AttachParticleInfo GetAttachParticleInfo(string _strEft)
    {
        for (int i = 0; i < listAttachParticleInfo.Length; ++i)
        {
            if (listAttachParticleInfo[i].objParticle == null)
            {
                continue;
            }

            if (listAttachParticleInfo[i].objParticle.name == _strEft)
            {
                return listAttachParticleInfo[i];
            }
        }

        return null;
    }

	/// <summary>
	/// Waits fDelay seconds if it is positive, then activates the particle. With a positive
	/// fDuration it is switched off again after that time; otherwise it stays on until
	/// StopAllAttachParticle turns it off.
	/// </summary>
	IEnumerator PlayAttachParticle(string _strEft)
    {
        var info = GetAttachParticleInfo(_strEft);
        if (info != null)
        {
            if (info.fDelay > 0.0f)
            {
                yield return new WaitForSeconds(info.fDelay);
            }

            info.objParticle.SetActive(true);

            if (info.fDuration > 0)
            {
                yield return new WaitForSeconds(info.fDuration);
                info.objParticle.SetActive(false);
            }
        }
    }

    void StopAllAttachParticle()
    {
        StopCoroutine("PlayAttachParticl");

        for (int i = 0; i < listAttachParticleInfo.Length; ++i)
        {
            if (listAttachParticleInfo[i].objParticle == null)
            {
                continue;
            }

            // An fStopTime of -1 switches the particle off at once. Any other value hands the
            // entry to StopAttachParticle, which waits that many seconds first.
            if (listAttachParticleInfo[i].fStopTime != -1.0f)
            {
                StartCoroutine("StopAttachParticle", listAttachParticleInfo[i]);
            }
            else
            {
                listAttachParticleInfo[i].objParticle.SetActive(false);
            }
        }
    }

    IEnumerator StopAttachParticle(AttachParticleInfo _info)
    {
        yield return new WaitForSeconds(_info.fStopTime);
        _info.objParticle.SetActive(false);
    }

	/// <summary>
	/// Returns false on every path. If the player is already in a rigid hit, nothing happens at
	/// all.
	/// </summary>
	public override bool ProcessDie()
	{
        if (PlayerController.Ani.Is_Rigid_Hit())
        {
            return false;
        }

        CameraSelector.ShakeClash(0.0f, 1, true);

        GameObjectSingleton< SoundManager >.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacle.game_o_crash));
        PlayerController.LockSwipeLimitTimeAndInvincible();
        // && binds tighter than ||, so this reads as (stage mission and boss theme 1 or 4) or
        // theme 1 or theme 4. Any of these picks the _03 effect.
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION && (InGameParameters.StageInfo.bossThemeId == 1 || InGameParameters.StageInfo.bossThemeId==4) ||
            InGameParameters.ThemeId == 1 || InGameParameters.ThemeId == 4)
        {
            PlayerController.Effect.PlayFX("E_Electricity_03", eFXNodeKey.D_Front, 2);
        }
        else
        {
            PlayerController.Effect.PlayFX("E_Electricity_02", eFXNodeKey.D_Front, 2);
        }
        GameObjectSingleton< SoundManager >.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectItem.game_item_sallybonus_ice));
        PlayerController.RunCtrl.Rigid_Hit();
        PlayerController.obstacleMatchFlag = true;

        // Only stage missions with time damage shorten the boss timer, clamped at zero. For
        // example, 5 seconds left minus a reduce time of 8 gives -3, stored as 0, and the clamped
        // value is broadcast.
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION && obstacleDamageType == ObstacleDamageType.Time)
        {
            bossBase.currentBossTime -= InGameParameters.gamepoint.sallyReduceTime;
            if (bossBase.currentBossTime < 0)
            {
                bossBase.currentBossTime = 0;
            }
            EventManager.InvokeEvent(EventManager.EVENTTYPE.BossBattleTimer, bossBase.currentBossTime, true);
        }

        return false;
	}

    public void SetBossCtrl(CtrlBossBase boss)
    {
        bossBase = boss;
    }

    protected void CrashPlayer()
    {
    }

    /// <summary>
    /// Waits dieDespawnTime seconds, drops the boss reference and returns the object to its pool.
    /// </summary>
    IEnumerator DieDespawn()
    {
        yield return new WaitForSeconds(dieDespawnTime);

        if (bossBase != null)
        {
            bossBase = null;
        }

        DespawnMySelf(0.0f);
    }

    void OnCharCheckCollisionEvent(ColliderEventData data)
	{
		// Only collision-enter events from a player-tagged object count. They are ignored while
		// swipe input is locked.
		switch (data.eventType)
		{
		case ColliderEventType.CollisionEnter:
			{
				string tag = data.collision.gameObject.tag;
				if (CheckCollisionFromPlayer(tag))
				{
					bool bLock = PlayerController.Input.LockSwipe;
					if (bLock)
					{
						return;
					}

                        ProcessDie();
                }
			}
			break;
		}
	}

    IEnumerator ShowSpawnEffect(SpawnEffectInfo effectInfo)
    {
        // A null info or an empty effect name spawns nothing. Otherwise it waits delayTime if
        // positive, then spawns.
        if (effectInfo == null || effectInfo.particleSpawnEffectName.Length == 0)
        {
            yield break;
        }

        if (effectInfo.delayTime > 0.0f)
        {
            yield return new WaitForSeconds(effectInfo.delayTime);
        }

        effectInfo.Spawn();
    }

	public override void StartAppear(Vector3 _vecStart, Vector3 _vecEnd, float relativeSpeed, CtrlBossBase bossCtrl)
	{
        // Resets the colliders and effects for the jump: the default collider is on, the side
        // checkers and surprise effects are off, and the shadow is hidden until landing.
        base.StartAppear(_vecStart, _vecEnd, relativeSpeed, bossCtrl);

        if (defaultCollider)
        {
            defaultCollider.enabled = true;
        }

        if (leftChecker)
        {
            leftChecker.gameObject.SetActive(false);
        }

        if (rightChecker)
        {
            rightChecker.gameObject.SetActive(false);
        }

        if (leftSurPriseEffect)
        {
            leftSurPriseEffect.SetActive(false);
        }
        if (rightSurPriseEffect)
        {
            rightSurPriseEffect.SetActive(false);
        }

        if (m_shadow)
        {
            m_shadow.SetActive(false);
        }
		
		ChangeActionState(OBSTACLE_ACTION_STATE.Appear, 0);
    

        // StopAppear is passed as the jump's completion callback, so the landing sequence runs
        // when the jump pattern finishes.
        ctrlMovePattern.OnStartJumpPattern(_vecStart, _vecEnd, StopAppear);
    }

	public override void StopAppear()
	{
        // Landing sequence. It clears the appear-time particles, shows the shadow, enters Landing
        // through StartMove, then starts the landing, timer and appear effects.
        StopAllAttachParticle();

        if (m_shadow)
        {
            m_shadow.SetActive(true);
        }

        StartMove();

        StartCoroutine(ShowSpawnEffect(spawnEffectLanding));

		if ((null != listTimerEft) && (listTimerEft.Length > 0))
		{
            StartCoroutine(ShowTimerEffect());
		}

        if (listAppearEft != null)
        {
            for (int i = 0; i < listAppearEft.Length; ++i)
            {
                if (listAppearEft[i] != null)
                {
                    StartCoroutine(PlayAttachParticle(listAppearEft[i].name));
                }
            }
        }

        // Builds the path, picks the line from the current landed position and starts moving along
        // it.
        if (ctrlMoveOnPath != null)
        {
            ctrlMoveOnPath.OnCreatePath();

            eLineType eType = ctrlMoveOnPath.GetLineTypeByPos(transform.position);
            ctrlMoveOnPath.OnStartMoveOnPath(eType);
        }

        if (landingBodyDisappearFlag && objectBody != null)
        {
            objectBody.SetActive(false);

            if (disappearSound != null && disappearSound.category != eSoundCategory.NONE)
            {
                GameObjectSingleton<SoundManager>.Instance.Play(disappearSound.itemName, m_CachedTransform);
            }
        }
    }

	public override void DetachedFromSpawnSystem()
	{
		base.DetachedFromSpawnSystem();
	}

    /// <summary>
    /// An actionStep of -1 only turns the default collider back on. A step of 0 with a right
    /// checker, or 1 with a left checker, swaps the default collider for that checker and shows
    /// that side's effect. Any other case turns the default collider back on and shows the right
    /// effect, or the left one if there is no right. For example, step 0 with no right checker ends
    /// in that last case.
    /// </summary>
    public virtual void DoSurpriseAction(float actionStep = 0)
    {
        if (IsSurpriseObstacle)
        {
            if (actionStep != -1)
            {
                ChangeActionState(OBSTACLE_ACTION_STATE.Surprise, actionStep);

                if (defaultCollider)
                {
                    defaultCollider.enabled = false;
                }

                if (actionStep == 0 && rightChecker)
                {
                    rightChecker.gameObject.SetActive(true);
                    StartCoroutine("onShowSurprseEffect", rightSurPriseEffect);
                }
                else if (actionStep == 1 && leftChecker)
                {
                    leftChecker.gameObject.SetActive(true);
                    StartCoroutine("onShowSurprseEffect", leftSurPriseEffect);
                }
                else
                {
                    if (defaultCollider)
                    {
                        defaultCollider.enabled = true;
                    }

                    if (rightSurPriseEffect != null)
                    {
                        StartCoroutine("onShowSurprseEffect", rightSurPriseEffect);
                    }
                    else if(leftSurPriseEffect != null)
                    {
                        StartCoroutine("onShowSurprseEffect", leftSurPriseEffect);
                    }
                }
            }
            else
            {
                if (defaultCollider)
                {
                    defaultCollider.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Waits 0.3 seconds, then plays disappearSound when both sound categories are set, and
    /// activates the target effect.
    /// </summary>
    IEnumerator onShowSurprseEffect(GameObject target)
    {
        yield return new WaitForSeconds(0.3f);

        if (surpriseSound !=null && surpriseSound.category != eSoundCategory.NONE && disappearSound.category != eSoundCategory.NONE)
        {
            GameObjectSingleton<SoundManager>.Instance.Play(disappearSound.itemName, m_CachedTransform);
        }

        if (target)
        {
            target.SetActive(true);
        }
    }

	public override void StartMove()
	{
		base.StartMove();

		// Landing is entered here, so both StopAppear and any other caller of StartMove switch the
		// animator to it and show the dash effect.
		ChangeActionState(OBSTACLE_ACTION_STATE.Landing, 0);

        if (dashEffect)
        {
            dashEffect.gameObject.SetActive(true);
        }
	}

    public void DoMoveStart()
    {
        // Returns early on an inactive object, because Unity cannot start coroutines on an
        // inactive GameObject.
        if (!gameObject.activeSelf)
        {
            return;
        }

        if (listUsualEft != null)
        {
            for (int i = 0; i < listUsualEft.Length; ++i)
            {
                StartCoroutine(PlayAttachParticle(listUsualEft[i].name));
            }
        }
    }

    public IEnumerator ShowTimerEffect()
    {
        if (timerTime > 0.0f)
        {
            yield return new WaitForSeconds(timerTime);
        }

        if (listTimerEft != null)
        {
            for (int i = 0; i < listTimerEft.Length; ++i)
            {
                StartCoroutine(PlayAttachParticle(listTimerEft[i].name));
            }
        }
    }

    /// <summary>
    /// Overrides the base with an empty body, so a stop request leaves this obstacle moving and
    /// animating as before.
    /// </summary>
    public override void StopMove(bool playStopSound)
	{
    }

	protected void ChangeActionState(OBSTACLE_ACTION_STATE _eState, float _fStep)
	{
		m_eActionState = _eState;
		m_fActionStep = _fStep;

		// Both parameters are set before the trigger, so the transition fired by Play sees the new
		// state and step.
		m_Animator.SetFloat("ActionStep", _fStep);
		m_Animator.SetInteger("ActionState", (int)_eState);
		m_Animator.SetTrigger("Play");
    }

    /// <summary>
    /// Polls animator layer 0 once per frame until the current state's name equals the enum name
    /// and normalizedTime reaches 0.99. It keeps waiting, with no timeout, until that happens.
    /// </summary>
    protected IEnumerator OnWaitForActionComplete(OBSTACLE_ACTION_STATE _eState)
    {
        AnimatorStateInfo animStateInfo;
        while (true)
        {
            animStateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
            if (true == animStateInfo.IsName(_eState.ToString()) && animStateInfo.normalizedTime >= 0.99f)
            {
                break;
            }

            yield return 0;
        }

    }

    /// <summary>
    /// Returns true and does nothing else. Player contact is handled through the side checkers
    /// instead.
    /// </summary>
    public override bool ProcessCollisionEnter(Transform kCollisionTransform, Vector3 normalVector, Vector3 contactPoint)
    {
        return true;
    }
}
