/*
 * A singleton component that gathers the player's sub-controllers (input, skill, animation, run,
 * jump, combo, die, effect, speed, tilt, ground collision) and exposes them through static
 * accessors that read the singleton's _inst. Start waits until the event manager and asset bundles
 * are loaded, initializes the sub-controllers in a fixed order, then registers event listeners.
 * ChangeCharacter repeats that setup for a swapped character, and Play starts running and applies
 * start-of-stage skills. PreUpdatePlayerPosition casts rays along the path moved since its
 * previous call to trigger obstacles, coins and items, carrying playerBeforePosition and
 * obstacleMatchFlag between calls. Tilt events switch tiltCtrl between a dummy and two tilt
 * implementations.
 */
#define COMMON_DEBUG_LOG

using System.Collections;
using UnityEngine;

public class PlayerController : GameObjectSingleton<PlayerController>
{
    public const float GRAVITY_DEFAULT_VALUE = -40.0f;
    /// <summary>
    /// Passed by PlayerDieController to ChangeGravity on a crash death that is not a fly death.
    /// </summary>
    public const float GRAVITY_RUN_VALUE = -120.0f;

    /// <summary>
    /// Returned by GetCharHeight when not sliding.
    /// </summary>
    public const float DEFAULT_CHAR_HEIGHT = 1.5f;
    private const float SLIDE_CHAR_HEIGHT = 0.9f;
    public const float DEFAULT_CHAR_WIDTH = 0.15f;
    public const float DASH_CHAR_WIDTH = 0.3f;

    /// <summary>
    /// Rigidbody world position saved at the end of each PreUpdatePlayerPosition call; the next
    /// call casts its rays from here.
    /// </summary>
    private static Vector3 playerBeforePosition;
    /// <summary>
    /// Rigidbody world position sampled at the start of the ray sweep; the sweep covers the segment
    /// from playerBeforePosition to this point.
    /// </summary>
    private static Vector3 playerAfterPosition;

	/// <summary>
	/// The only sub-controller created with new instead of fetched from the GameObject; Prefab,
	/// CharCtrl, CharTransform, Height and RigidbodyTransform all read it.
	/// </summary>
	private PlayerDataController		dataCtrl = new PlayerDataController();
    private PlayerInputController		inputCtrl;
    private PlayerSkillController		skillCtrl;
    private PlayerAnimController		animCtrl;
    private PlayerRunController			runCtrl;
    private PlayerSpeedController       speedCtrl;
    private PlayerJumpController		jumpCtrl;
    private PlayerComboController		comboCtrl;
    private PlayerDieController			dieCtrl;
    private PlayerEffectController      effectCtrl;
    /// <summary>
    /// Tilt implementation currently in use: tiltDummy outside tilt sections, otherwise tiltType1
    /// or tiltType3 as picked by OnEventTilt.
    /// </summary>
    private PlayerTiltController        tiltCtrl;
    private PlayerTiltType1             tiltType1;
    private PlayerTiltType3             tiltType3;
    private PlayerGroundCollision       playerGroundCollision;

    /// <summary>
    /// Reset to false by ChangeCharacter.
    /// </summary>
    public  bool                        InvokedPassive = false;
    /// <summary>
    /// When set, PlayerDieController's death paths turn off its effect and clear it back to null.
    /// </summary>
    public  SpeedupPedal speedupPedalInfo;

	// 플레이어와 관련된 이벤트 종류
	public enum ANIMEVENT
    {
		StepOnBoss,
		SideCrash,
		EnemyCombo,
		AttackBoss,
		SkillReady,
		FeverStart,
		Run,
		ObstacleCrash,
		HealHp,
		Relay,
	}

	public static bool Sliding
    {
		get {
			// Checks NextState as well, so a slide that is queued but not yet entered already
			// counts as sliding.
			return GameObjectSingleton<PlayerController>._inst.animCtrl.State == MoveState.Slide || GameObjectSingleton<PlayerController>._inst.animCtrl.NextState == MoveState.Slide;
		}
	}

    private bool isNearCombo = true;		// 원레 폭탄이 나오기 바로 전에 콤보가 나오는지를 알려준다.(true이면 콤보인건)
    public static bool NearCombo
    {
        get { return GameObjectSingleton<PlayerController>._inst.isNearCombo; }
        set { GameObjectSingleton<PlayerController>._inst.isNearCombo = value; }
    }

    /// <summary>
    /// 숏롱업 하지 않은 플레이어 원본 트랜스폼
    /// </summary>
    public static Transform BaseTransform
    {
        get { return GameObjectSingleton<PlayerController>._inst.transform; }
    }

    /// <summary>
    /// 숏롱업 하는 캐릭터 컨테이너 트랜스폼
    /// </summary>
    public static Transform CharTransform
    {
        get { return GameObjectSingleton<PlayerController>._inst.dataCtrl.charCtrl; }
    }

    /// <summary>
    /// 캐릭터 높이, 스킬 효과에 따라 변경됨
    /// </summary>
    public static float Height
    {
        // Read from the collider's world-space bounds, so it follows scale and collider changes
        // instead of a fixed constant.
        get { return GameObjectSingleton<PlayerController>._inst.dataCtrl.collider.bounds.size.y; }
    }

    /// <summary>
    /// 이동하는 rigidbody의 transform
    /// </summary>
    public static Transform RigidbodyTransform
    {
        get { return GameObjectSingleton<PlayerController>._inst.dataCtrl.RigidbodyTransform; }
    }

    public static void GetTiltDistInfo(out float deltaDist, out float maxDist)
    {
        // Values come from whichever tilt controller is active, which is the dummy outside tilt
        // sections.
        deltaDist = GameObjectSingleton<PlayerController>._inst.tiltCtrl.tiltDeltaDist;
        maxDist = GameObjectSingleton<PlayerController>._inst.tiltCtrl.tiltMaxDist;
    }

    /// <summary>
    /// Set when a ray in PreUpdatePlayerPosition hits an obstacle, coin or item; the next call
    /// clears it and skips its sweep once.
    /// </summary>
    public static bool obstacleMatchFlag = false;

    protected override void Awake()
    {
        base.Awake();

        // Each sub-controller must be a component on this same GameObject; inputCtrl, animCtrl,
        // runCtrl and jumpCtrl are dereferenced just below.
        inputCtrl = GetComponent<PlayerInputController>();
        skillCtrl = GetComponent<PlayerSkillController>();
        animCtrl = GetComponent<PlayerAnimController>();
        runCtrl = GetComponent<PlayerRunController>();
        jumpCtrl = GetComponent<PlayerJumpController>();
        effectCtrl = GetComponent<PlayerEffectController>();
        tiltType1 = GetComponent<PlayerTiltType1>();
        tiltType3 = GetComponent<PlayerTiltType3>();
        comboCtrl = GetComponent<PlayerComboController>();
        dieCtrl = GetComponent<PlayerDieController>();
        speedCtrl = GetComponent<PlayerSpeedController>();

        // Starting with the dummy gives Tilt, GetTiltDistInfo and Stop an object to work on before
        // any tilt event arrives.
        tiltCtrl = tiltDummy;

        // Found in children, unlike the other sub-controllers.
        playerGroundCollision = GetComponentInChildren<PlayerGroundCollision>();

        animCtrl.enabled = false;
        runCtrl.enabled = false;
        jumpCtrl.enabled = false;

        // Swiping stays locked until Play clears it (it stays locked in tutorial mode).
        inputCtrl.lockSwipe = true;
        inputCtrl.LockSlide = false;
        lastSpeedIndex = -1;

        playerGroundCollision.CollisionSet(true);
    }


    public override bool AllowMultiInstance
    {
        get { return true; }
    }

    public int lastSpeedIndex = -1;

    IEnumerator Start()
    {
        // Polls once per frame; nothing below runs until both managers report loaded.
        while (!(EventManager.Loaded && GameObjectSingleton<AssetBundleManager>.Loaded))
        {
            yield return null;
        }

        // The data controller is initialized first and the rest follow; listeners are registered
        // only after all initialization, so these handlers miss events fired earlier.
        Prefab.Initialize();
        Effect.Initialize();
        Ani.Initialize();
        Input.Initialize();
        JumpCtrl.Initialize();
        RunCtrl.Initialize();
        Combo.Initialize();
        Die.Initialize();
        Speed.Initialize();
        Skill.Initialize();
        Prefab.SetColliderEnable(true); // 타일 시작될때 콜라이더 설정

        // Slide, crash, speed change, energy empty and ground collision events go straight to
        // sub-controllers; tilt and boss events are handled in this class.
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerSlide, runCtrl.OnEventSlide);
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerTilt, OnEventTilt);
        EventManager.RegisterListener(EventManager.EVENTTYPE.CrashObstacle, dieCtrl.OnCrashDie);
        EventManager.RegisterListener(EventManager.EVENTTYPE.ChangeCharacterMoveData, runCtrl.OnChangeCharacterSpeed);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameBoss, OnEventGameBoss);
        EventManager.RegisterListener(EventManager.EVENTTYPE.EnergyEmpty, dieCtrl.OnEventEnergyEmpty);
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerGroundCollision, jumpCtrl.OnPlayerGroundCollision);
    }

    public static void ChangeCharacter()
    {
        // The outgoing character's skills and effects are cleaned up before any sub-controller is
        // reinitialized.
        Skill.Dispatch.CleanUp();
        Skill.SkillBaseCleanUp();
        Effect.EffectAllStop(true);
        Instance.InvokedPassive = false;

        // Same initialization as Start except Skill runs before Input here and Speed is not
        // called.
        Prefab.Initialize();
        Effect.Initialize();
        Ani.Initialize();
        Skill.Initialize();
        Input.Initialize();
        JumpCtrl.Initialize();
        RunCtrl.Initialize();
        Combo.Initialize();
        Die.Initialize();

        // 스킬 베이스 다시 초기화 해 준다.
        // 이벤트에 스킬을 다시 부여 한다. 하지만 캐릭터 스킬은 처리 하지 않는다.
        // tierskill reset
        Skill.SkillBaseInitialize();
        // Reapplies character skills, tier skills and relay items after the base skills are
        // rebuilt.
        Skill.CharacterSkillSetting();
        TierSkillManager.ReEnableRunnerTierSkill();
        InGameManager.RunRelayItem();

        // Passes true here, while Play passes false.
        Skill.UseBoostItem(true);
        Skill.StopInvincible(true);

        Effect.checkAndAttachSlideParticle();

        // Jump is restarted and forced into the Landing state so the new character begins
        // grounded.
        JumpCtrl.Play();
        JumpCtrl.SetState(FreeFall.State.Landing);

        // Inside a tilt section swiping stays locked and the base transform is recentered; the
        // slip idle animation is skipped for the TILT3 style.
        if (Tilt.Tilting)
        {
            Input.LockSwipe = true;
            BaseTransform.localPosition = Vector3.zero;
            if (Tilt.tiltStyle != TILT_STYLE.TILT3) Ani.TiltSlipIdle(true);
        }
        else
        {
            // Outside tilt the new character can swipe, idles in run, is subject to fall death and
            // stands.
            Input.lockSwipe = false;
            RunCtrl.RunIdle = true;
            Die.EnableFallDie = true;
            Ani.Stand(true);
        }
    }

    void LateUpdate()
    {
        // Unless the game is over, local x and z of the rigidbody are forced to zero each frame,
        // leaving only local y free; e.g. (0.2, 1.3, 0.05) becomes (0, 1.3, 0).
        var ltp = dataCtrl.RigidbodyTransform.localPosition;
        if (InGameManager.PlayState != InGameManager.PLAYSTATE.GameOver)
        {
            ltp.x = 0;
            ltp.z = 0;
            dataCtrl.RigidbodyTransform.localPosition = ltp;
        }

        if (dataCtrl.charRenderer != null && dataCtrl.charRenderer.gameObject.activeSelf)
        {
            // Places the effect center 0.093 units along the neck's negative local x axis, in
            // world space, only while the character renderer is active.
            Vector3 pos = dataCtrl.charNeck.TransformPoint(new Vector3(-0.093f, 0, 0));
            dataCtrl.fxCenter.position = pos;
        }
    }

	//FixedUpdate보다 이전까지
    //Update후 PlayerSliding코루틴에 묶인부분 FixedUpdate()호출 전에 처리 한다.
    //원래 이함수는 _inst.transform.position.z를 캐쉬(playerBeforePosition)한다.
    public static void PreUpdatePlayerPosition()
    {
        //게임오버가 된 후에는 위치보정을 하지 않는다.
        if (InGameManager.IsGameOver)
        {
            // After game over no sweep is done, but the start point is still updated so a later
            // sweep does not span the skipped movement.
            obstacleMatchFlag = false;
            playerBeforePosition = PlayerController.RigidbodyTransform.position;
            return;
        }

        // 이미 장애물과 충돌한적있다면 충돌체크 건너뛰기
        // Obstacle.cs 중에서 IngameItemBase.ProcessItem()가 반응이없고 ObstacleBase가 반응했을때 이렇게 함
        if (obstacleMatchFlag)
        {
            // A hit in the previous call suppresses the sweep for this movement segment; the start
            // point is still updated.
            obstacleMatchFlag = false;
            playerBeforePosition = PlayerController.RigidbodyTransform.position;
            return;
        }

        //FixedUpdate가 호출되기 전까지 플레이어가 움직인 거리의 RAY를 쏴서 벽에 충돌됨을 체크
        CapsuleCollider collider = Prefab.charCtrl.collider as CapsuleCollider;

        // The character collider must be a CapsuleCollider; the as-cast yields null otherwise and
        // collider.center would throw.
        RaycastHit[] hit;
        playerAfterPosition = RigidbodyTransform.position;
        // Ray length equals the distance moved, so the sweep covers exactly the segment from the
        // saved position to the current one.
        Vector3 direction = (playerAfterPosition - playerBeforePosition);
        // First ray starts at the collider's center height; with center.y 0.75 it starts 0.75
        // along the rigidbody's up from the old position.
        Vector3 bottom = playerBeforePosition + RigidbodyTransform.up * collider.center.y;
        hit = Physics.RaycastAll(bottom, direction, direction.magnitude, LayerManager.obstacleLayerMask | LayerManager.ingameItemLayerMask);
        if (hit != null && hit.Length > 0)
        {
            // Precedence per hit object: a MultiplierHelperItem is handled first, a
            // DestructionObstacle only if there is no multiplier, and an ObstacleBase only if
            // there is neither; coins and items are checked independently.
            for (int i = 0; i < hit.Length; i++)
            {
                MultiplierHelperItem multiplierHelperItem = hit[i].collider.gameObject.GetComponent<MultiplierHelperItem>();
                if (multiplierHelperItem != null)
                {
                    multiplierHelperItem.ProcessCollisionEnter(PlayerController.BaseTransform, hit[i].normal, hit[i].point);
                }

                DestructionObstacle destructionObstacle = hit[i].collider.gameObject.GetComponent<DestructionObstacle>();
                if (multiplierHelperItem == null && destructionObstacle != null)
                {
                    destructionObstacle.ProcessCollisionEnter(PlayerController.BaseTransform, hit[i].normal, hit[i].point);
                }

                ObstacleBase obstacleBase = hit[i].collider.gameObject.GetComponent<ObstacleBase>();
                if (multiplierHelperItem == null && destructionObstacle == null && obstacleBase != null)
                {
                    obstacleBase.ProcessCollisionEnter(PlayerController.BaseTransform, hit[i].normal, hit[i].point);
                    // In this lower ray only the generic obstacle, coin and item cases set the
                    // flag; multiplier and destruction hits do not.
                    obstacleMatchFlag = true;
                }

                Coin coin = hit[i].collider.gameObject.GetComponent<Coin>();
                if (coin != null)
                {
                    coin.ProcessGetCoinAndDespawn();
                    obstacleMatchFlag = true;
                }

                IngameItemBase ingameItemBase = hit[i].collider.gameObject.GetComponent<IngameItemBase>();
                if (ingameItemBase != null)
                {
                    ingameItemBase.ProcessItem();
                    obstacleMatchFlag = true;
                }
            }
        }

        // Second ray runs near the top of the capsule: with center.y 0.75 and height 1.5 it starts
        // at 0.75 + 1.4/2 = 1.45, 0.05 below the top.
        bottom = playerBeforePosition + RigidbodyTransform.up * (collider.center.y + ((collider.height - 0.1f) / 2.0f));
        hit = Physics.RaycastAll(bottom, direction, direction.magnitude, LayerManager.obstacleLayerMask | LayerManager.ingameItemLayerMask);
        if (hit != null && hit.Length > 0)
        {
            for (int i = 0; i < hit.Length; i++)
            {
                // This upper ray has no multiplier or destruction precedence; any ObstacleBase on
                // the hit object is processed.
                ObstacleBase obstacleBase = hit[i].collider.gameObject.GetComponent<ObstacleBase>();
                if (obstacleBase != null)
                {
                    obstacleBase.ProcessCollisionEnter(PlayerController.BaseTransform, hit[i].normal, hit[i].point);
                    obstacleMatchFlag = true;
                }

                Coin coin = hit[i].collider.gameObject.GetComponent<Coin>();
                if (coin != null)
                {
                    coin.ProcessGetCoinAndDespawn();
                    obstacleMatchFlag = true;
                }

                IngameItemBase ingameItemBase = hit[i].collider.gameObject.GetComponent<IngameItemBase>();
                if (ingameItemBase != null)
                {
                    ingameItemBase.ProcessItem();
                    obstacleMatchFlag = true;
                }
            }
        }

        // Saved for the next call, which sweeps from here.
        playerBeforePosition = RigidbodyTransform.position;
    }

	//PlayerSliding.FixedUpdate()에서 호출
	public static void PostUpdatePlayerPosition()
    {
    }

	public static void Play()
    {
        // Run and jump start first; swipe unlocking is skipped in tutorial mode.
        RunCtrl.Play();
        JumpCtrl.Play();

        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL)
        {
        }
        else
        {
            Input.LockSwipe = false;
            Input.LockUpDownSwipe = false;
        }

        // 실제 캐릭터에게 부여된 스킬을 리스트에 저장 하고 (itemstat 뿐만 아니라 레벨스킬도 저장 된다) 무조건 실행되어야 하는 아이템들만 초기화 한다
        Skill.SkillBaseInitialize();

        // tierskill 초기화
        TierSkillManager.Initialize();

        // StageMission Mode도 스텟아이템은 먼저 켜줘야 한다.
        if ((InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION) || (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME))
        {
            // Stage mission and party time only get the start boost; other modes also get boost
            // items, beginner care and character skills.
            Skill.UseStartBoostItem();
        }
        else
        {
            // 무조건 실행 되어야 하는 아이템들을 먼저 활성화 한후 
            // 스테이지에서 부여 받은 아이템이나 기능을 실행한다
            Skill.UseStartBoostItem();
            Skill.UseBoostItem(false);
            Skill.BeginnerCare();
            Skill.CharacterSkillSetting();
        }
    }

    public static void Stop()
    {
        InGameManager.StopPlayStage();
        // Stops the stage as well as run, jump and tilt; StopPlayer only pauses running.
        _inst.runCtrl.Stop();
        _inst.jumpCtrl.Stop();
        _inst.tiltCtrl.Stop();
    }

    public static void Pause()
    {
        _inst.runCtrl.Pause();
    }

    public static void BossClear()
    {
        _inst.animCtrl.BossClear();
    }

    public static void BossPass()
    {
        _inst.animCtrl.BossPass();
    }

    public static void SetCharType(float charType)
    {
        _inst.animCtrl.SetCharType(charType);
    }

    public static void StopPlayer(bool pauseStop = false)
    {
        _inst.runCtrl.Pause();
        _inst.jumpCtrl.Stop();
        _inst.tiltCtrl.Stop();
        // pauseStop plays the stand animation; otherwise the death animation is played.
        if (pauseStop) _inst.animCtrl.Stand(false);
        else _inst.animCtrl.Die();
    }

    public static PlayerInputController Input
    {
        // Each static accessor returns the field cached on the singleton instance.
        get { return _inst.inputCtrl; }
    }

    public static PlayerSkillController Skill
    {
        get { return _inst.skillCtrl; }
    }

    public static PlayerAnimController Ani
    {
        get { return _inst.animCtrl; }
    }

    public static PlayerEffectController Effect
    {
        get { return _inst.effectCtrl; }
    }

	public static PlayerDataController Prefab
    {
		get { return _inst.dataCtrl; }
	}

	public static PlayerRunController RunCtrl
    {
        get { return _inst.runCtrl; }
    }

    public static PlayerJumpController JumpCtrl
    {
        get { return _inst.jumpCtrl; }
    }

    public static PlayerComboController Combo
    {
        get { return _inst.comboCtrl; }
    }

    public static PlayerDieController Die
    {
        get { return _inst.dieCtrl; }
    }

    public static PlayerSpeedController Speed
    {
        get { return _inst.speedCtrl; }
    }

	public static Transform CharCtrl
    {
        get { return _inst.dataCtrl.charCtrl; }
    }

    public static PlayerTiltController Tilt
    {
        get { return _inst.tiltCtrl; }
    }

    public static PlayerGroundCollision Ground
    {
        get { return _inst.playerGroundCollision; }
    }

    /// <summary>
    /// Held so OnEventTilt can restore it on tilt exit.
    /// </summary>
    private PlayerTiltDummy tiltDummy = new PlayerTiltDummy();

    /// <summary>
    /// 현재 레인의 중앙 좌표를 리턴
    /// </summary>
    public static Vector3 LaneTransform
    {
        // Returns the run controller's current lane position.
        get { return _inst.runCtrl.Path.LanePosition; }
    }

    public float GetCharHeight(bool sliding)
    {
        // Sliding height is 0.75; otherwise DEFAULT_CHAR_HEIGHT (1.5).
        return (sliding ? 0.75f : DEFAULT_CHAR_HEIGHT);
    }

    private void OnEventTilt(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // pars[0] holds the tilt style and pars[1] the event kind; the style is applied to
        // tiltCtrl on every event, before the kind is handled.
        TiltRoadTrigger.TiltStyle tiltStyle = (TiltRoadTrigger.TiltStyle)(pars[0].ival);
        InGameParameters.lastTiltType = tiltStyle;

        switch (tiltStyle)
        {
            case TiltRoadTrigger.TiltStyle.Type1:
            case TiltRoadTrigger.TiltStyle.Type2:
                tiltCtrl = tiltType1;
                break;

            case TiltRoadTrigger.TiltStyle.Type3:
                tiltCtrl = tiltType3;
                break;

            default:
                // An unknown style is only logged and tiltCtrl keeps its previous value.
                CommonDebugLog.LogError("Undefined Tilt " + tiltStyle.ToString());
                break;
        }

        switch ((TiltRoadTrigger.EventType)(pars[1].ival))
        {
            case TiltRoadTrigger.EventType.Enter:
                {
                    inputCtrl.lockSwipe = true;
                    tiltCtrl.Enter(tiltStyle);
                }
                break;

            case TiltRoadTrigger.EventType.ExitRequest:
                {
                    tiltCtrl.Exit();
                }
                break;

            case TiltRoadTrigger.EventType.Exit:
                {
                    inputCtrl.lockSwipe = false;
                    // On exit, the Other speed type is cleared and the dummy restored, so later
                    // tilt calls reach no real tilt controller.
                    runCtrl.ClearSpeed(PlayerSpeedController.SpeedType.Other, 0.0f);
                    tiltCtrl = tiltDummy;
                }
                break;

            case TiltRoadTrigger.EventType.SetParam:
                {
                    // SetParam layout: pars[3] max distance, pars[4] road speed, pars[5] velocity,
                    // pars[6] stop threshold, pars[7] damping, pars[8] max rotation.
                    tiltCtrl.tiltMaxDist = pars[3].fval;
                    tiltCtrl.tiltStopThreshold = pars[6].fval;
                    tiltCtrl.tiltMaxRot = pars[8].fval;
                    tiltCtrl.tiltVelocity = pars[5].fval;
                    tiltCtrl.tiltDampping = pars[7].fval;
                    tiltCtrl.tiltRoadSpeed = pars[4].fval;

                    // Values given to this callback overwrite those just set and also supply
                    // tiltDeltaDist, which pars does not carry.
                    InGameManager.PostTiltParam((dd, md, v, d, st, mr, s) => {
                        tiltCtrl.tiltDeltaDist = dd;
                        tiltCtrl.tiltMaxDist = md;
                        tiltCtrl.tiltVelocity = v;
                        tiltCtrl.tiltDampping = d;
                        tiltCtrl.tiltStopThreshold = st;
                        tiltCtrl.tiltMaxRot = mr;
                        tiltCtrl.tiltRoadSpeed = s;
                    });
                }
                break;

            case TiltRoadTrigger.EventType.Tilt3Start:
                // Uses tiltType3 directly whatever tiltCtrl holds; pars[2] carries the boat.
                tiltType3.tiltBoat = pars[2].GetObject<TiltBoat>();
                tiltType3.Tilt3Start();
                break;
        }
    }

    private void OnEventGameBoss(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        inputCtrl.lockSwipe = true;
    }

	//틸트 3번 void TiltBoat.TiltStartMove()에서 호출됨
	public void OnCompleteTiltMove(object[] onCompleteParms = null)
    {
        // Expects a DieInfo as the first element; does nothing when no parameters are passed.
        if (onCompleteParms != null)
        {
		    animCtrl.FlyDie(((DieInfo)onCompleteParms[0]).charDieType2);
        }
    }

    public static SkillBase FindSkill(SkillType type)
    {
        return Skill.FindSkill(type);
    }

    public static void LockSwipeLimitTimeAndInvincible()
    {
		// Stopping by name first makes repeated calls restart the 2-second timer rather than run
		// several coroutines.
		_inst.StopCoroutine("LockSwipeLimitTimeCoroutine");
		// In tutorials numbered up to 4 swiping is left unchanged.
		if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL && InGameParameters.TutorialNumber <= 4)
        {
			// 튜토 리얼에서 사용 중 스킬 사용으로 인한 스와이프 사용 불가를 만들지 않는다
		}
        else
        {
			PlayerController.Input.LockSwipe = true;
		}

        InGameParameters.bossObstacleRigitHit = true;

		_inst.StartCoroutine("LockSwipeLimitTimeCoroutine");
    }

    public IEnumerator LockSwipeLimitTimeCoroutine()
    {
        // After 2 seconds the lock and boss-hit flag are cleared, the normal run animation plays
        // and 2 seconds of invincibility follow.
        yield return new WaitForSeconds(2f);

		if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL && InGameParameters.TutorialNumber <= 4)
        {
			// 튜토 리얼에서 사용 중 스킬 사용으로 인한 스와이프 사용 불가를 만들지 않는다
		}else {
            PlayerController.Input.LockSwipe = false;
		}

		InGameParameters.bossObstacleRigitHit = false;
		PlayerController.Ani.Run(eRunType.Normal, true, false);
		PlayerController.Skill.Invincible(2f, true, false, true);
    }

    public static bool CanIgnoreObject()
    {
        // Returns true as soon as any of these seven skills is found and checked; otherwise false.
        if (InGameParameters.FindAndCheckSkill(SkillType.ObstacleDestroy)) return true;                 // 장애물 박살
        if (InGameParameters.FindAndCheckSkill(SkillType.RadiusObstacleSkill)) return true;             // 광역 장애물
        if (InGameParameters.FindAndCheckSkill(SkillType.StartDashSkill)) return true;                  // 시작 시간 부스트
        if (InGameParameters.FindAndCheckSkill(SkillType.GiantSkill)) return true;                      // 거인
        if (InGameParameters.FindAndCheckSkill(SkillType.FeverModeSkill)) return true;
        if (InGameParameters.FindAndCheckSkill(SkillType.GuardBarrier)) return true;                    // 장애물 막기
        if (InGameParameters.FindAndCheckSkill(SkillType.ObstaclePass)) return true;                    // 장애물 패스
		return false;
    }
}
