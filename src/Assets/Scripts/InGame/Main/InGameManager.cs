/*
 * Runs one in-game session from loading to leaving the scene, and mostly steers other systems by
 * raising EventManager events and calling static helpers. Start waits until every required
 * subsystem reports Loaded, then registers event handlers and runs LoadGame, which raises
 * readyProgress from 0 to 1, loads the map and either starts play or hands off to the opening cut.
 * While playState is Playing, Update drains energy and sends periodic progress events, and
 * FixedUpdate advances the road spawner. GameOver either chains the relay coroutines (PlayRelay,
 * RunAgain, RelaySpeed, RelayEffect, RelayFinished) or raises the game-over event; rebirth starts
 * from SetRebirthScreen. Static accessors read and write the single _inst instance, so playState,
 * curPlayMode, tilt and the static relayItemList are shared by all of these paths.
 */
#define COMMON_DEBUG_LOG
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// In Game의 컨트롤러. 다른 대다수의 Classs들에게 Event를 통해 신호를 보내는 역할을 한다. 
/// </summary>
public class InGameManager : GameObjectSingleton<InGameManager> 
{
    /// <summary>
    /// 쉽게 말해 In-Game 상태. 0 = 준비/로딩 1 = 키/터치입력시작 2 = 정지 3=캐릭터 죽음, 4=오프닝, 5=부활시 Ready상태, 6=스테이지 도달
    /// </summary>
    public enum PLAYSTATE
    {
        Ready,      // 준비 중
        /// <summary>
        /// This is the only state in which Update and FixedUpdate do any work, because both return
        /// early unless IsGamePlaying, which compares playState to this value.
        /// </summary>
        Playing,    // Play
        Paused,     // Pause
        GameOver,   // Game Over
        Opening,    // 오프닝 컷씬 재생
        /// <summary>
        /// PlayRebirth sets this state, so per-frame updates stay off until
        /// OnEventGameRebirthCountFinished switches back to Playing.
        /// </summary>
        RebirthReady,//부활로 인해 추후 플레이 상태로 전환해야 하는 상황
		/// <summary>
		/// SetPlayStateReachFinish enters this state. Because it is not Playing, energy drain,
		/// distance events and spawner stepping stop at once.
		/// </summary>
		ReachFinish,//스테이지 모드에서 해당 거리에 도달했을 때, 남는 몬스터 밀어내지 않는 뭔가 버그 방지 처리위해서. 앞으로 나갈 수 있을 듯, 엄청 빨리
    }
    #region relative Item Char Brown.

	/// <summary>
	/// Holds one item pickup waiting to be applied. AddRelayItem fills it and RunRelayItem replays
	/// it through ProcessItem with the same three values.
	/// </summary>
	public class RelayItem
	{
		public InGameItemType itemType = InGameItemType.None;
		public float itemValue = 0;
		public eSoundEffectItem effectItem;
	}

    /// <summary>
    /// This list is static, so it belongs to the class rather than to _inst. It keeps its contents
    /// until RunRelayItem or Reset clears it.
    /// </summary>
    public static List<RelayItem> relayItemList = new List<RelayItem>();

    #endregion

		public delegate void SetTiltParamDelegate( float deltaDist, float maxDist, float velocity, float dampping, float stopThreshold, float maxRot, float roadSpeed );
    #region Constatns

    /// <summary>
    /// GamePause passes this to Time.timeScale. Scaled time nearly stops, but the scale stays above
    /// zero.
    /// </summary>
    private const float PAUSE_TIME_SCALE = 1e-10f;
    private const float NORMAL_TIME_SCALE = 1.0f;
    /// <summary>
    /// Energy and distance events go out once the accumulated frame time reaches this interval,
    /// which is at most about eight times per second.
    /// </summary>
    private const float ADD_MOVE_DISTANCE_SEND_TIME = 0.125f;

    #endregion
    #region Members
    
    /// <summary>
    /// Start copies GlobalDirLight.globalDirectionLight into this field, and DefaultLight exposes
    /// it.
    /// </summary>
    private Light defaultLight;         // CameraSetting안에 있는 Directional Light를 잠깐 담을 변수.
    /// <summary>
    /// LoadGame raises this from 0.0 to 1.0 in fixed steps. Valid stays false until it reaches 1.0.
    /// </summary>
    private float readyProgress = 0.0f; // 게임로딩

    private PLAYSTATE playState;        // 현재 Game 상태
    /// <summary>
    /// A null value means the main mode. ChangePlayMode sets it and OnCloseModeCompleted clears it,
    /// so MainPlayMode and BossPlayMode both read this field.
    /// </summary>
    private PlayMode curPlayMode;       // 모드가 넘어가는 부분이 들어가 있음

    /// <summary>
    /// This is the backing value of the static Invincible property. GameStart resets it to false.
    /// </summary>
    private bool isDoNotDie = false;
    /// <summary>
    /// Adds up Time.deltaTime between sends in Update and is reset to zero after each send. For
    /// example, eight frames of 0.0167 s give 0.133 s, which triggers a send.
    /// </summary>
    private float AddMoveDistanceTime;
		/// <summary>
		/// PlayRelay copies PlayerController.Tilt.Tilting into this field, so RunAgain and
		/// RelayFinished branch on the value taken when the relay started.
		/// </summary>
		public Boolean tilt;
		/// <summary>
		/// Dash speed used during a relay. RunAgain sets it to 5.1 and RelaySpeed lowers it until
		/// it is no longer positive.
		/// </summary>
		public float relayspeed;//릴레이 타이밍을 맞추기 위해 만든 스피드.
	    public static string CurrentRoadName = "Hello World";

    /// <summary>
    /// Update drains energy and sends events only while this is true. GameStart sets it false for
    /// stage-mission and party-time modes and true otherwise.
    /// </summary>
    private bool isGameCounting = false;

    /// <summary>
    /// Makes InitData do its table loading only once for each instance.
    /// </summary>
    private bool InitDataCalledFlag = false;

		/// <summary>
		/// Delay in seconds between the rebirth-count request and the relay effect spawn in
		/// RelayEffect.
		/// </summary>
		public float effecttiming = 0.05f;//딜레이 이펙트 타이밍

    #endregion

    #region Unity Game Loop
    /// <summary>
    /// 시작할 때. InGameParameters가 준비되면 GameLoad()가 시작된다.
    /// </summary>
    /// <returns></returns>
    IEnumerator Start()
    {
		    // Polls once per frame until every listed subsystem reports Loaded, so no listener is
		    // registered and no loading starts before its dependencies exist.
		    while (!InGameParameters.Loaded || !GlobalAudioListener.Loaded || !RoadPatternMgr.Loaded || 
					!ObjectPoolManager.Loaded || !FaceAnimationController.Loaded || !EventManager.Loaded || 
					!RoadPatternSpawner.Loaded)
        {
            yield return null;
        }
        // These six registrations have to match the six removals in OnDestroy exactly, or a
        // destroyed manager could still receive events.
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameStart, GameStart);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameCounting, OnGameCounting);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossEnterUITriggerFinished, OnGameBoss);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameBossSally, OnGameSallyBoss);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirthCountFinished, OnEventGameRebirthCountFinished);
        EventManager.RegisterListener(EventManager.EVENTTYPE.StagemissionReachFinish, OnEventReachFinish);

        defaultLight = GlobalDirLight.globalDirectionLight;

        readyProgress = 0.0f;    // 게임로딩
        
        // Ready keeps Update and FixedUpdate idle until the GameStart event sets Playing.
        playState = PLAYSTATE.Ready;
        
        // The rest of loading runs as a coroutine, so Start returns right after starting it.
        StartCoroutine(LoadGame());
	  }

    protected override void OnDestroy()
    {
        // The base class runs its own teardown first. After that, every handler registered in
        // Start is removed.
        base.OnDestroy();

        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameStart, GameStart);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameCounting, OnGameCounting);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossEnterUITriggerFinished, OnGameBoss);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameBossSally, OnGameSallyBoss);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameRebirthCountFinished, OnEventGameRebirthCountFinished);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.StagemissionReachFinish, OnEventReachFinish);
    }

    // 맵 속도, 파츠 생성 및 파괴
    private void FixedUpdate()
    {
        // The road spawner advances only while Playing, so pausing, the opening, rebirth and
        // ReachFinish all freeze spawning.
        if (IsGamePlaying == false)
            return;

        // Uses fixedDeltaTime, which keeps spawner steps tied to the physics rate rather than to
        // the frame rate.
        RoadPatternInfo.spawnerMgr.Update(Time.fixedDeltaTime);
    }

    /// <summary>
    /// 플레이 중에 지속적으로 실행될 부분. 
    /// </summary>
    private void Update()
    {
        // Nothing below runs unless the state is Playing. Energy, distance and combo timing all
        // stop in every other state.
        if (IsGamePlaying == false)
        {
            return;
        }
        
        // PlayRelay sets this flag as soon as it starts and RelayFinished clears it, so energy and
        // distance are not counted during a relay.
        if (InGameParameters.PlayerChangingFlag)
        {
            return;
        }

        if (IsGameCounting == true)
        {
            float deltaTime = Time.deltaTime;
            // Energy drains on every frame, but events are throttled by the accumulator checked
            // below.
            AddMoveDistanceTime += deltaTime;
            UpdatePlayerEnergy(deltaTime);

            // In boss mode only the energy state is sent. Distance, healing-position and
            // stage-mission updates are skipped, although the accumulator still resets.
            if (BossPlayMode == true)
            {
                if (AddMoveDistanceTime >= ADD_MOVE_DISTANCE_SEND_TIME)
                {
                    EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyState, InGameParameters.CurrentEnergy, InGameParameters.MaxEnergy);
                    AddMoveDistanceTime = 0.0f;
                }
            }
            else if (AddMoveDistanceTime >= ADD_MOVE_DISTANCE_SEND_TIME)
            {
                EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyState, InGameParameters.CurrentEnergy, InGameParameters.MaxEnergy);
                // Sends the current run speed together with the accumulated time, not the fixed
                // 0.125 interval, so listeners receive the real elapsed span. For example, speed
                // 10 and 0.133 s give a distance of about 1.33 if they multiply the two.
                EventManager.InvokeEvent(EventManager.EVENTTYPE.AddMoveDistance, PlayerController.RunCtrl.Speed, AddMoveDistanceTime);
                InGameParameters.UpdateHealingPosition();
                InGameParameters.UpdateStagemissionCheck();
                // The reset happens only after a send, so time left over from frames below the
                // threshold carries into the next span.
                AddMoveDistanceTime = 0.0f;

                if (InGameParameters.SkipEnergyReduce == false)
                {
                    // Latches the warning once: after it is set true it is not set again here. It
                    // is raised only while energy is above zero and below the reduce-warning
                    // value.
                    if (InGameParameters.EnergyWarning == false && InGameParameters.CurrentEnergy > 0 && InGameParameters.CurrentEnergy < InGameParameters.GetReduceWarningValue())
                    {
                        InGameParameters.EnergyWarning = true;
                    }

                    PlayerController.Effect.checkAndAttachSweatEffect();
                }
            }

            //ToastManagr FeverSetting
            GameObjectSingleton<ComboSysManager>.Instance.UpdateDeltaTime(deltaTime);
        }
    }
    #endregion

    public void Relay()
    {
        // StartCoroutine runs PlayRelay right away up to its first yield, so PlayerChangingFlag is
        // already set when Relay returns to GameOver.
        StartCoroutine(PlayRelay());
    }

    private IEnumerator PlayRelay()
    {        
		// Blocks Update's counting and swipe input for the whole relay chain. RelayFinished
		// releases both.
		InGameParameters.PlayerChangingFlag = true;
		PlayerController.Input.LockSwipe = true;
		// The choice depends on how far along the current path the runner is. At 0.5 or beyond,
		// SetReplaceWay gets true, and below that it gets false.
		if (PlayerController.RunCtrl.Path.GetNormalizedPosition() >= 0.5f) {
			RoadPatternSpawner.SetReplaceWay(true);
		} else {
			RoadPatternSpawner.SetReplaceWay(false);
		}
		// After a two-way crash the runner is moved one lane to the negative side before stopping.
		if (InGameParameters.lastDieType == VARIOUS_DEATH_ADDITIONAL_TYPE.TWOWAY_CRASH) {
			PlayerController.RunCtrl.ChangeLaneRelative( -1, PlayerRunController.LaneChangeType.SetToPos );
		}
        PlayerController.RunCtrl.Stop();
        
		InGameParameters.RelayRunner();
		PlayerController.RunCtrl.Play();
		CameraSelector.ResumeCamera();
		// The runner restarts at normal speed here only when it is not tilting and did not die by
		// falling. The other cases run again later in RunAgain or RelayFinished.
		if (PlayerController.Tilt.Tilting == false && InGameParameters.lastDieType != VARIOUS_DEATH_ADDITIONAL_TYPE.FALL_DIE) {
			PlayerController.RunCtrl.Run(eRunType.Normal, true, true);
		}
		PlayerController.Skill.Invincible(10, true);

		// Stores the tilt state for RunAgain and RelayFinished. They read this field, not the live
		// tilt value.
		_inst.tilt = PlayerController.Tilt.Tilting;
		// Started by name, so renaming RunAgain breaks this call without a compile error. The same
		// applies to RelaySpeed, RelayEffect and RelayFinished.
		_inst.StartCoroutine("RunAgain");
		yield break;
    }

	private IEnumerator ChangeCharacter()
	{
		if (tilt == true || InGameParameters.lastDieType == VARIOUS_DEATH_ADDITIONAL_TYPE.FALL_DIE) {
				PlayerController.ChangeCharacter();
				EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, 9);
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacleMove.game_relay));
				yield return new WaitForSeconds(2f);
				EventManager.InvokeEvent(EventManager.EVENTTYPE.RunnerChanged);
				PlayerController.Skill.Dispatch.ResetSkillCondition();
		} else {
			EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, 9);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacleMove.game_relay));
		}
	}

	/// <summary>
	/// Spawns a pooled FX object under parent and then sets its local position to position, so
	/// position acts as an offset from the parent. The local rotation is reset to identity after
	/// spawning and the scale to one.
	/// </summary>
	protected Transform ShowEffect(string effectName, Vector3 position, Quaternion rotation, Transform parent, float despawnTime = -1)
	{
		Transform effectItem = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, effectName, position, rotation, parent);
		if(effectItem)
		{
			effectItem.localPosition = position;

			effectItem.localRotation = Quaternion.Euler(Vector3.zero);
			effectItem.localScale = Vector3.one;

			// With the default despawnTime of -1 the effect is never scheduled for despawn here.
			// Any value above -1, such as the 5 used by RelayEffect, hands it back to the pool
			// after that many seconds.
			if(despawnTime > -1)
				ObjectPoolManager.Despawn(SpawnPoolType.FXPool, effectItem, despawnTime);
		}

		return effectItem;
	}


	private IEnumerator RelayFinished()
	{
		// In the normal relay path the character changes here, after RunAgain's waits. The tilt
		// and fall-die path already changed it in RunAgain, so each relay changes the character
		// once.
		if(tilt == false && InGameParameters.lastDieType != VARIOUS_DEATH_ADDITIONAL_TYPE.FALL_DIE) {
			PlayerController.ChangeCharacter();
			EventManager.InvokeEvent(EventManager.EVENTTYPE.RunnerChanged);
			PlayerController.Skill.Dispatch.ResetSkillCondition();
		}
		// For CharPilotCony, SkillReadyForce is not called.
		if( PlayerController.Skill.Dispatch.CharSkillType == SkillEventManager.SkillEventType.CharPilotCony  ){
    }else{
		PlayerController.Skill.Dispatch.SkillReadyForce();
		}

		if (tilt == true) {
			EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonEnable, false);
		}

		// Clearing this flag lets Update count energy and distance again.
		InGameParameters.PlayerChangingFlag = false;
		EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false, true);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyState, InGameParameters.CurrentEnergy, InGameParameters.MaxEnergy);
		// StopComboSystem is sent with true here and with false at the end, around the state
		// changes in between.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.StopComboSystem, true);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GameRebirth);
		PlayerController.RunCtrl.Play();
		if (tilt == false) {
			
			PlayerController.RunCtrl.Run(eRunType.Normal, true, true);
			// The non-tilt path gets a short invincibility of 2 after the longer invincibility of
			// 10 that PlayRelay granted.
			PlayerController.Skill.Invincible(2, true, false, true);
		}
		// Sets Playing through the static property, which needs _inst to exist.
		PlayState = PLAYSTATE.Playing;
		if(_inst.curPlayMode != null)
		{
			_inst.curPlayMode.ResumeMode();
		}
		// Turns the collider back on after GameOver turned it off before starting the relay.
		PlayerController.Prefab.SetColliderEnable(true);
		PlayerController.JumpCtrl.RewindFallDieCallFlag();
		InGameParameters.SkipEnergyReduce = false;
		// Clears the death type so later relays and rebirths do not reuse this one's lane and run
		// choices.
		InGameParameters.lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.NONE;
		// Swipe input is unlocked only when the relay did not start during a tilt. Otherwise it
		// stays locked as PlayRelay left it.
		if (tilt == false) {
			PlayerController.Input.LockSwipe = false;
		} else {
			PlayerController.Input.LockSwipe = true;
		}
		EventManager.InvokeEvent(EventManager.EVENTTYPE.StopComboSystem, false);

		yield break;
	}


	private IEnumerator RunAgain()
	{
		// Tilt and fall-die relays swap the character immediately and skip the dash and the timed
		// waits used by the other branch.
		if (tilt == true || InGameParameters.lastDieType == VARIOUS_DEATH_ADDITIONAL_TYPE.FALL_DIE) {
			// Removes objects named E_Invincible_02 within a range of 900 around the runner.
			RoadPatternInfo.spawnerMgr.despawnAroundObject("E_Invincible_02", 900);
			PlayerController.Effect.ClearSweatEffect();
			PlayerController.Effect.EffectAllStop( true );
			PlayerController.ChangeCharacter();
			EventManager.InvokeEvent(EventManager.EVENTTYPE.RunnerChanged);
			PlayerController.Skill.Dispatch.ResetSkillCondition();
			} 
		
		// Path speed is reset to the Run speed first, and that speed is captured so it can be
		// restored after the dash.
		PlayerController.RunCtrl.Path.Speed = PlayerController.Speed.GetSpeed(PlayerSpeedController.SpeedType.Run);
		float RunningSpeed = PlayerController.RunCtrl.Speed;
		
		if(tilt == false && InGameParameters.lastDieType != VARIOUS_DEATH_ADDITIONAL_TYPE.FALL_DIE) {
			// Stays true during the 2-second dash and is cleared before the 0.4-second wait.
			InGameParameters.relayAndCharacterChangingState = true;
			PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.Dash, 0.2f);
			// RelaySpeed lowers this by 0.2 every 0.05 s: 5.1, 4.9 and so on down to 0.1, which is
			// 26 steps and about 1.3 seconds before the value reaches zero or below.
			relayspeed = 5.1f;
			_inst.StartCoroutine("RelaySpeed");
			EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerAnim, 9);
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundEffectObstacleMove.game_relay));
			// Waits in scaled time, so a pause at this point also stretches the relay.
			yield return new WaitForSeconds(2f);
				_inst.StartCoroutine("RelayEffect");
					PlayerController.Effect.ClearSweatEffect();
					PlayerController.Effect.EffectAllStop( true );
			InGameParameters.relayAndCharacterChangingState = false;
					yield return new WaitForSeconds(0.4f);
		// Runs after the 0.4-second wait, so E_Invincible_02 objects spawned during the dash are
		// also removed.
		RoadPatternInfo.spawnerMgr.despawnAroundObject("E_Invincible_02", 900);
		} else {
			_inst.StartCoroutine("RelayEffect");
		}
		// Both branches end here: the dash is cleared, the speed captured earlier is restored, and
		// RelayFinished completes the hand-over.
		PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.Dash, 0.2f);
		PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.Run, RunningSpeed, 0.3f);
		_inst.StartCoroutine("RelayFinished");
	}

	private IEnumerator RelaySpeed()
	{
		// Each pass sets the dash speed to the current relayspeed before lowering it. The loop
		// ends once the value is no longer positive, so the last speed set is about 0.1.
		while(relayspeed > 0){
			yield return new WaitForSeconds(0.05f);
			PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.Dash, relayspeed, 0.3f);
			relayspeed -= 0.2f;
		}
	}

	private IEnumerator RelayEffect(){
		// Requests the rebirth count with true, waits effecttiming seconds, and then spawns
		// E_Relay under the camera's front spot node for 5 seconds.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.GameRebirthCountRequest, true);
		yield return new WaitForSeconds(effecttiming);
		Transform cameraEffectParentTr = CameraSelector.GetSpotNode(CameraSpotNode.NODETYPE.Front);
		_inst.ShowEffect("E_Relay", Vector3.zero, cameraEffectParentTr.rotation, cameraEffectParentTr, 5f);
	}
	
	/// <summary>
    /// 부활 QTE 완료 후 부활로의 처리를 돕는다.
    /// </summary>
	private IEnumerator PlayRebirth()
    {
        // RebirthReady keeps Update idle until OnEventGameRebirthCountFinished sets Playing.
        _inst.playState = PLAYSTATE.RebirthReady;
		
        // 음악 다시 틀어주고
        GameObjectSingleton<SoundManager>.Instance.ResumeBGM();
		// Removes objects named E_Invincible_02 within a range of 900 before the runner is reset.
		RoadPatternInfo.spawnerMgr.despawnAroundObject("E_Invincible_02", 900);

        // Uses the same half-way rule as PlayRelay to choose the SetReplaceWay argument.
        if( PlayerController.RunCtrl.Path.GetNormalizedPosition() >= 0.5f )
        {
            RoadPatternSpawner.SetReplaceWay( true );
        }
        else
        {
            RoadPatternSpawner.SetReplaceWay( false );
        }
		if (InGameParameters.lastDieType == VARIOUS_DEATH_ADDITIONAL_TYPE.TWOWAY_CRASH) {
			PlayerController.RunCtrl.ChangeLaneRelative( -1, PlayerRunController.LaneChangeType.SetToPos );
		}
		PlayerController.RunCtrl.Stop();
		// The runner is stopped before RebirthRunner and the character swap, so the new character
		// starts from rest.
		InGameParameters.RebirthRunner();
        PlayerController.ChangeCharacter(); // frame dependency - #29 Frame[C]                                           
		PlayerController.Skill.Dispatch.ResetSkillCondition(); // frame dependency - #29 Frame[E]
        // Y추가로 인해 임시로 위치 초기화.
        PlayerController.RigidbodyTransform.localPosition = Vector3.zero;
        // Resets the rigidbody transform to its parent's origin with no rotation before the camera
        // is reselected.
        PlayerController.RigidbodyTransform.localRotation = Quaternion.identity;

		CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Default, CameraSelector.CAMERATYPE.Run); // 카메라 트위닝 도중 캐릭터 변경되면 튜닝 배율이 엉뚱한 값으로 적용되는 문제를 위해 잠시 추가
        CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Run);
        CameraSelector.ResetCamera(false);

        EventManager.InvokeEvent(EventManager.EVENTTYPE.RunnerChanged);

        // Same event order as RelayFinished: rate change, energy state and combo stop come before
        // GameRebirth.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.DpRateChange, false , true );
        EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyState, InGameParameters.CurrentEnergy, InGameParameters.MaxEnergy);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.StopComboSystem, true);
		PlayerController.Effect.PlayFX("E_Revival_Stay", eFXNodeKey.D_Bottom, 3.5f );

        EventManager.InvokeEvent(EventManager.EVENTTYPE.GameRebirth);
        // Sent with false here, while RelayEffect sends it with true. The matching count-finished
        // event leads to OnEventGameRebirthCountFinished.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.GameRebirthCountRequest, false);
        
        InGameParameters.SkipEnergyReduce = false;

        // Fades out the Glow fade-in that StartRebirthFadeIn started.
        ScreenManager.FadeOut(ScreenManager.FADINGSTYLE.Default, Color.white, null, false, 0.5f);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.StopComboSystem, false);
        // Turns the collider back on, which the game-over path turned off.
        PlayerController.Prefab.SetColliderEnable(true);

        yield break;
    }


    #region Static Methods

    /// <summary>
    /// 무적을 설정
    /// </summary>
    public static bool Invincible
    {
        set
        {
            // Reads and writes go straight through _inst without a null check, so _inst must exist
            // before this is used.
            _inst.isDoNotDie = value;
        }
        get
        {
            return _inst.isDoNotDie;
        }
    }

    // 준비 프로그레스
    public static float ReadyProgress { get { return (!_inst) ? 0.0f : _inst.readyProgress; } }

    /// <summary>
    /// 플레이 상태.
    /// </summary>
    public static PLAYSTATE PlayState
    {
        // Has no null check on _inst, unlike IsGameOver, IsGamePlaying and IsGamePause, which
        // return false when there is no instance.
        get { return _inst.playState; }
        set { _inst.playState = value; }
    }
    public static bool IsGameOver
    {
        get { return (!_inst) ? false : _inst.playState == PLAYSTATE.GameOver; }
    }

    public static bool IsGamePlaying
    {
        get { return (!_inst) ? false : _inst.playState == PLAYSTATE.Playing; }
    }
    public static bool IsGamePause
    {
        get { return (!_inst) ? false : _inst.playState == PLAYSTATE.Paused; }
    }

    /// <summary>
    /// 게임 카운팅(구간, 및 거리계산) 상태 조정
    /// </summary>
    public static bool IsGameCounting
    {
        // Returns false when there is no instance, and the setter does nothing in that case.
        get { return (!_inst) ? false : _inst.isGameCounting; }

        set
        {
            if (_inst)
                _inst.isGameCounting = value;
        }
    }

    public static bool MainPlayMode
    {
        // True whenever no play mode is open. It needs _inst to exist.
        get { return _inst.curPlayMode == null; }
    }

    public static bool BossPlayMode
    {
        // True only when a mode is open and that mode is Boss.
        get { return _inst.curPlayMode != null && _inst.curPlayMode.playMode == PlayMode.Mode.Boss; }
    }

    /// <summary>
    /// CameraSetting안에 Directional Light의 값을 잠시 담기 위한 부분.
    /// </summary>
    public static Light DefaultLight { get { return _inst.defaultLight; } }
    #endregion

    #region Event Handlers
        /// <summary>
        /// Event를 통해 시작에 대한 각각의 Class별 처리가 끝나면 실제 플레이 시작을 컨트롤;
        /// </summary>
        /// <param name="type"></param>
        /// <param name="pars"></param>
	    public static void GameStart( EventManager.EVENTTYPE type, params EventParam[] pars )
	    {
		    // Switches to Playing, which starts Update and FixedUpdate. In stage-mission and
		    // party-time modes, IsGameCounting stays false here.
		    _inst.playState = PLAYSTATE.Playing;
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION 
            || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME)
        {
            IsGameCounting = false;
        }
        else
        {
            IsGameCounting = true;
        }

        // Clears any invincibility left over from earlier play before the player starts.
        Invincible = false;
        PlayerController.Play();
    }

    public static void OnGameCounting(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Runs the boost, beginner and character skill setup only in stage-mission and party-time
        // modes. In other modes this event does nothing here.
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_PARTYTIME)
        {
            PlayerController.Skill.UseBoostItem(false);
            PlayerController.Skill.BeginnerCare();
            // Character stage skill
            PlayerController.Skill.CharacterSkillSetting();
        }
    }
    #endregion
    /// <summary>
    /// 게임을 정지시킨다 / (Timescale = 0.0f)
    /// </summary>
    public static void SetPlayStatePause()
    {
        if (!_inst)
            return;

        // Only changes the state. The time scale is changed by GamePause, not here.
        _inst.playState = PLAYSTATE.Paused;
    }

    /// <summary>
    /// 게임 정지를 풀어준다. (Timescale = 1.0f)
    /// </summary>
    public static void SetPlayStatePlaying()
    {
        if (!_inst)
            return;

        _inst.playState = PLAYSTATE.Playing;
    }
	/// <summary>
	/// 스테이지 모드에서 일정시간 지나면 더이상 몬스터를 밀어내지 않도록 함
	/// </summary>
	public static void SetPlayStateReachFinish()
	{
		if (!_inst)
			return;
		// Leaving Playing stops per-frame counting at once. The coroutine then stops the player,
		// either right away or after 10 seconds in boss-normal missions.
		_inst.playState = PLAYSTATE.ReachFinish;
		_inst.StartCoroutine(_inst.SetPlayStateReachFinishCoroutine());
		CommonDebugLog.Log ("REACH FINISH!!");
	}

    public static void GamePause(bool pauseFlag)
    {
        // Does nothing once the game is over. Resuming always sets Playing, whatever state was
        // active before the pause.
        if (IsGameOver == false)
        {
            if (pauseFlag == true)
            {
                SetPlayStatePause();
                // Time.timeScale is global, so Time.deltaTime and WaitForSeconds in every
                // coroutine slow down together.
                SetTimeScale(PAUSE_TIME_SCALE);
                EventManager.InvokeEvent(EventManager.EVENTTYPE.GamePause);
            }
            else
            {
                SetPlayStatePlaying();
                SetTimeScale(NORMAL_TIME_SCALE);
                EventManager.InvokeEvent(EventManager.EVENTTYPE.GameResume);
            }
        }
    }

    public static void GameOver(bool continuePassFlag, bool pauseStop = false, bool waitTimeShort = false, bool skipGameOver = false)
    {

        // This path goes straight to the GameResult event and offers no relay or rebirth.
        if (skipGameOver == true)
        {
            _inst.playState = PLAYSTATE.GameOver;
            PlayerController.Skill.StopAllSkill();
            GameObjectSingleton<SoundManager>.Instance.StopBGM();
            GameObjectSingleton<SoundManager>.Instance.StopAll();

            PlayerController.Prefab.SetColliderEnable(false);
            PlayerController.Ani.Die();
            EventManager.InvokeEvent(EventManager.EVENTTYPE.GameResult, skipGameOver);
        }
        else
        {
			// When a relay is possible, the state is left unchanged and skills and the collider
			// are stopped. The relay chain then takes over without raising GameOver.
			if (InGameParameters.CanRelayCharacter()) {
				PlayerController.Skill.StopAllSkill();
				PlayerController.Prefab.SetColliderEnable(false);
				_inst.Relay();
			} else {
				// waitTimeShort selects both the wait time (2.9 s instead of 5.0 s) and the
				// jingle: game_end_jingle_hp instead of bgm_end_jingle.
				float waitTime = (waitTimeShort == false) ? (5.0f) : (2.9f);
            _inst.playState = PLAYSTATE.GameOver;

            PlayerController.Skill.StopAllSkill();
            PlayerController.Prefab.SetColliderEnable(false);

			GameObjectSingleton<SoundManager>.Instance.StopBGM();
            GameObjectSingleton<SoundManager>.Instance.StopAll();

            GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString((waitTimeShort == false) ? (eSoundBGM.bgm_end_jingle) : (eSoundBGM.game_end_jingle_hp)));

            if (_inst.curPlayMode != null)
            {
                _inst.curPlayMode.StopMode();
            }

            // A caller's false is turned into true when IsCanRebirth reports that no rebirth is
            // possible. A caller's true always passes through unchanged.
            if (continuePassFlag == false)
            {
                if (InGameParameters.IsCanRebirth() == false)
                {
                    continuePassFlag = true;
                }
            }
			
				// Listeners receive three values in order: continuePassFlag, pauseStop and
				// waitTime.
				EventManager.InvokeEvent(EventManager.EVENTTYPE.GameOver, continuePassFlag, pauseStop, waitTime);
			
			}
        }
    }
    public static void SetRebirthScreen()
    {
        // Starts the rebirth sequence: a Glow fade-in with PlayRebirth as its callback, and a
        // separate follow-up coroutine.
        _inst.StartRebirthFadeIn();
    }

    public static void SetTimeScale(float fScaleVal)
    {
        // Sets the global Time.timeScale, which every MonoBehaviour and coroutine uses.
        Time.timeScale = fScaleVal;
    }
 
    public static void GoToLobby()
    {
        _inst.MoveToScene(LRSceneType.LOBBY);
    }

    public static void GoToTheme()
    {
        _inst.MoveToScene(LRSceneType.THEME);
    }

    public static void GoToStage(int nextStageSeq = 0, int retryStageSeq = 0)
    {
        // The sequence numbers are written into the chapter record before the scene change, so the
        // loading flow can read them. Both default to 0.
        LRChapter chapterinfo = GameInfoManager.GetChapter(InGameParameters.StageInfo.chapterId);
        chapterinfo.nextStageSeq = nextStageSeq;
        chapterinfo.retryStageSeq = retryStageSeq;
        _inst.MoveToScene(LRSceneType.STAGE);
    }

    public static void OnGameBoss(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        ChangePlayMode(PlayMode.Mode.Boss);
    }

    public static void OnGameSallyBoss(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // The Sally boss opens boss mode with SPAWN_BOSSROAD and RETURN_TO_CURRENT both set, and
        // counts the boss for trophy checks.
        ChangePlayMode(PlayMode.Mode.Boss, PlayMode.OpenFlags.SPAWN_BOSSROAD | PlayMode.OpenFlags.RETURN_TO_CURRENT);

		InGameParameters.gBossIGP++;
		InGameParameters.checkTrophyFinished(false);
    }

    public static void ChangePlayMode(PlayMode.Mode mode, PlayMode.OpenFlags flags = 0)
    {
        // When no PlayMode component matches, the error is logged and the current mode stays as it
        // was.
        PlayMode newPlayMode = _inst.FindPlayMode(mode);

        if (newPlayMode == null)
        {
            CommonDebugLog.LogError("Cannot change playmode to " + mode.ToString());
            return;
        }

        _inst.curPlayMode = newPlayMode;

        // Opening and closing report back through OnOpenModeCompleted and OnCloseModeCompleted on
        // _inst.
        newPlayMode.OpenMode(flags, _inst.OnOpenModeCompleted, _inst.OnCloseModeCompleted);
        // The first value is the mode that opened and the second is 0. OnCloseModeCompleted sends
        // the reverse pair: 0 and the mode that closed.
        EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangePlayMode, (int)mode, 0);
    }

    public static void StopPlayStage()
    {
        if (_inst.curPlayMode != null)
        {
            // Stops the current mode if one is open, then turns off reversed swipe.
            _inst.curPlayMode.StopMode();
        }

		PlayerController.Input.ReverseSwipe = false;
    }

    #region Sound

    public static string GetPostFix()
    {
        LRCharacterType charTypeUsed = InGameParameters.Runner.characterType;

        string postFix = string.Empty;
        // Maps the current runner's character type to a suffix. Any other type returns an empty
        // string.
        switch (charTypeUsed)
        {
            case LRCharacterType.BROWN:
                postFix = "br";
                break;
            case LRCharacterType.CONY:
                postFix = "co";
                break;
            case LRCharacterType.LEONARD:
                postFix = "le";
                break;
            case LRCharacterType.JESSICA:
                postFix = "je";
                break;
        }
        return postFix;
    }
    public static void PlayCharacterSound(string key, bool exceptBrown = false)
    {
        // A key of "NONE" plays nothing.
        if (key.Equals("NONE") == true)
            return;

        LRCharacterType charTypeUsed = InGameParameters.Runner.characterType;

        string postFix = string.Empty;
        switch (charTypeUsed)
        {
            case LRCharacterType.BROWN:
                postFix = "br";
				// When exceptBrown is true and the current runner is BROWN, the method returns
				// without playing a sound.
				if(exceptBrown==true){
					return;
				}
                break;
            case LRCharacterType.CONY:
                postFix = "co";
                break;
            case LRCharacterType.LEONARD:
                postFix = "le";
                break;
            case LRCharacterType.JESSICA:
                postFix = "je";
                break;
        }

        // Plays the key joined to the suffix with an underscore, so key "hit" for CONY plays
        // "hit_co". For an unmapped type the name ends in a bare underscore.
        GameObjectSingleton<SoundManager>.Instance.Play(string.Format("{0}_{1}", key, postFix));
    }

    #endregion

    #region InGame Control

    public static void Reset()
    {
		// Clears the queued relay items, then cleans up play data, the spawner, road patterns,
		// every spawn pool and map objects in that order.
		if( relayItemList != null ) {
			relayItemList.Clear();
		}
        GamePlayData.Cleanup();
        RoadPatternInfo.spawnerMgr.Clear();
        RoadPatternSpawner.Stop();
        GameObjectSingleton<RoadPatternMgr>.Instance.Cleanup();
        GameObjectSingleton<ObjectPoolManager>.Instance.DestroyAllSpawnPool();
        MapObjectBase.StaticCleanup();
    }

    public void MoveToScene(LRSceneType type)
    {
        GlobalAudioListener.ResetParent();
        GameObjectSingleton<SoundManager>.Instance.StopBGM();
        GameObjectSingleton<SoundManager>.Instance.StopAll();
        // Sound is stopped and all pools and spawners are cleaned up before the state goes back to
        // Ready and the loading screen appears.
        Reset();

        PlayState = PLAYSTATE.Ready;

        MUIngameToLobbyLoading.ShowLoading(type);
    }

    #endregion

    #region Loader

    public static void PostTiltParam( SetTiltParamDelegate p_fn )
    {
    }

    /// <summary>
    /// Adds a loading condition to the base check: the manager counts as valid only once LoadGame
    /// has set readyProgress to 1.0.
    /// </summary>
    protected override bool Valid { get { return base.Valid && readyProgress >= 1.0f; } }

    #endregion

    void OnEventReachFinish(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        SetPlayStateReachFinish();
    }
    
    void OnEventGameRebirthCountFinished( EventManager.EVENTTYPE type, params EventParam[] pars )
    {
        PlayerController.Effect.PlayFX("E_Revival", eFXNodeKey.D_Bottom, 0);
        PlayerController.RunCtrl.Play();
        
        // A runner that is not tilting restarts at normal speed with invincibility of 2 and a
        // ShopStartDash skill event of 3.0. A tilting runner only resumes.
        if ( PlayerController.Tilt.Tilting == false ){
            PlayerController.RunCtrl.Run(eRunType.Normal, true,true);
            PlayerController.Skill.Invincible(2, true, false, true);
            EventManager<SkillEventManager.SkillEventType>.InvokeEvent(
                SkillEventManager.SkillEventType.ShopStartDash, 3.0f );
        }
        // Leaving RebirthReady for Playing restarts Update and FixedUpdate.
        _inst.playState = PLAYSTATE.Playing;
		if(_inst.curPlayMode != null)
		{
			_inst.curPlayMode.ResumeMode();
		}
        InGameParameters.lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.NONE;
    }
    
    IEnumerator LoadGame()
    {
        // Fade In
        ScreenManager.FadeIn(ScreenManager.FADINGSTYLE.Default, Color.white, null, true, 1.0f);

        readyProgress = 0.0f;    // 게임로딩
        
        // Waits for InGameParameters and CameraSelector before anything else is loaded.
        while( CheckPreloadObjects() == false )
        {
            yield return null;
        }

        readyProgress = 0.1f;
        yield return null;

        LoadSound();
        readyProgress = 0.2f;
        yield return null;

        // InitData returns at once if it has already run, so a second load skips the table
        // imports.
        yield return StartCoroutine(InitData());
        readyProgress = 0.3f;
        yield return null;

        while (!MapFileManager.Loaded || !ObjectPoolManager.Loaded)
         {
             yield return null;
         }
        string filepath;
        if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            // Stage missions find their map by chapter and stage sequence, tutorials by tutorial
            // number with -1 as the second value, and every other mode by theme id with -1.
            filepath = CommonPath.GetMapFilePath(InGameParameters.InGameMode, false, InGameParameters.StageInfo.chapterId, InGameParameters.StageInfo.stageSeq);
        }
        else if (InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_TUTORIAL)
        {
            filepath = CommonPath.GetMapFilePath(InGameParameters.InGameMode, false, InGameParameters.TutorialNumber, -1);
        }
        else
        {
            filepath = CommonPath.GetMapFilePath(InGameParameters.InGameMode, false, InGameParameters.ThemeId, -1);
        }

        foreach (float loadProgress in MapFileManager.LoadStage(filepath))
        {
            // Map loading fills the band from 0.3 to 0.8: a load progress of 0.5 gives
            // readyProgress 0.55.
            readyProgress = 0.3f + loadProgress * 0.5f;
            yield return null;
        }

		readyProgress = 0.8f;
        yield return null;

        readyProgress = 0.82f;
        yield return null;

		// Parameters are reset after the map loads and before the road pattern spawner starts.
		InGameParameters.ResetData();

        InitRoadPattern(RoadPatternType.PatternRoad);

        readyProgress = 0.87f;
        yield return null;

        readyProgress = 0.9f;
        yield return null;

        // Places the runner a small way into its path before the camera and slide particles are
        // set up.
        PlayerController.RunCtrl.Seek(0.01f);

        // 카메라를 Default 상태로 돌려놓는다.
        CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Default, CameraSelector.CAMERATYPE.Run);
		
		PlayerController.Effect.checkAndAttachSlideParticle();

        EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerSlide, false);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.GameLoadDone);

        readyProgress = 1.0f;

        // Fade Out. 단 오프닝 컷씬이 있으면 OpenSceneManager에서 별땡이를 인식 후 되풀어준다.
        ScreenManager.FadeOut(ScreenManager.FADINGSTYLE.Default, Color.white, null, true, 1.0f);

        // The path is paused here. Only the branch below that skips the opening resumes it.
        // Otherwise the opening flow handles it.
        PlayerController.RunCtrl.Path.Pause();
        
		// The opening cut is skipped when it has already been passed, for theme id 101, and in
		// every stage mission. In those cases play starts through the GameStart event.
		if (InGameParameters.IsPassOpenScene || InGameParameters.ThemeId == 101 || InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION)
        {
            PlayerController.RunCtrl.Path.Resume();
            PlayerController.RunCtrl.Run( eRunType.Normal, false, false );

            // 오프닝 컷씬을 재생하지 않는다
            GameObjectSingleton<SoundManager>.Instance.IsMusicPlay = MUPreference.GetSoundBGM();
            GameObjectSingleton<SoundManager>.Instance.IsEffectPlay = MUPreference.GetSoundFX();
            GameObjectSingleton<SoundManager>.Instance.PlayBGM( InGameParameters.BGM );

            PlayerController.RunCtrl.RunIdle = true;
            PlayerController.Die.EnableFallDie = true;
            PlayerController.Ani.Run(eRunType.Normal, true, false);

            GameObjectSingleton<RoadPatternMgr>.Instance.SetCharacterMoveDataByRoadLevel( GamePlayData.playLevel );
            
			EventManager.InvokeEvent( EventManager.EVENTTYPE.GameStart);
        }
        else
        {
            // Opening state keeps Update idle. GameStart sets Playing later.
            _inst.playState = PLAYSTATE.Opening;
            GameObjectSingleton<OpenSceneManager>.Instance.SetOpeningCut();
        }

        StartCoroutine(ObjectPoolManager.PatchPreloadParticle());

        CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Default, CameraSelector.CAMERATYPE.Run);

		// In boss stage missions, energy drain is turned off, and boss mode opens with
		// SPAWN_BOSSROAD after 6 seconds of scaled time.
		if ( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION
			&& InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS )
		{
            InGameParameters.SkipEnergyReduce = true;
            EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyState,
                InGameParameters.CurrentEnergy, InGameParameters.MaxEnergy);

			// wait
            yield return new WaitForSeconds(6.0f);

			// boss mode
			ChangePlayMode( PlayMode.Mode.Boss, PlayMode.OpenFlags.SPAWN_BOSSROAD );
		}

        yield break;
    }

    private bool CheckPreloadObjects()
    {
        // Both the parameter store and the camera selector must be loaded before loading
        // continues.
        if (InGameParameters.Loaded == false || CameraSelector.Loaded == false)
            return false;

        return true;
    }

    IEnumerator InitData()
    {
        if( InitDataCalledFlag == true )
        {
            yield break;
        }

        MapObjectDynamic.StaticInitialize();
        ContainerDataCharActionTable.LoadTable();
        MultipleFaceAniController.Instance.ImportXML();
		BossFaceAniController.Instance.ImportXML();
        InitDataCalledFlag = true;

        yield break;
    }

    /// <summary>
    /// Container Data
    /// 로드가 끝나면 파츠매니저에 의해서 로드가 시작되게 된다.
    /// </summary>
    void InitRoadPattern(RoadPatternType pattern = RoadPatternType.PatternRoad)
    {
        RoadPatternSpawner.Play(pattern);
    }

    void UpdatePlayerEnergy(float deltaTime)
    {
        // Returns early once energy is zero or below, so EnergyEmpty is raised only on the frame
        // that reaches zero.
        if( InGameParameters.CurrentEnergy <= 0)
        {
            return;
        }

        if ( InGameParameters.SkipEnergyReduce == true )
        {
            return;
        }

        // Drain is scaled by the frame time, so energy use does not depend on frame rate. For
        // example, 2 per second at 0.02 s takes 0.04, plus whatever bonus the stamina skill adds.
        float expendPerSec = InGameParameters.EnergyPerSecond * deltaTime;
        float bonusStamina = KeepStaminaSkill.GetStaminaBonus( expendPerSec );

        SkillBase find_skill = PlayerController.FindSkill(SkillType.HealingSkill);
        //Leonard HealingSkill Mexican.   [ =====================================
        if (find_skill.IsSkillRunning == true && find_skill.SkillEventType == SkillEventManager.SkillEventType.CharMexicanLeonard)
        {
        }
        else
        {
            // No drain happens while the healing skill is running as CharMexicanLeonard. This
            // assumes FindSkill returns a HealingSkill instance.
            InGameParameters.CurrentEnergy -= (expendPerSec + bonusStamina);
        }
        // Leonard. HealingSkill Mexican.          ========================================]
        if (InGameParameters.CurrentEnergy <= 0)
        {
            // Energy is set to zero and EnergyEmpty raised only while the runner is on the ground.
            // In the air, energy is held at 0.000001 so the next frame checks again.
            if (PlayerController.JumpCtrl.IsOnGround == true)
            {
                InGameParameters.CurrentEnergy = 0;

                EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyState, InGameParameters.CurrentEnergy, InGameParameters.MaxEnergy);
                EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyEmpty, InGameParameters.MaxEnergy);
            }
            else
            {
                InGameParameters.CurrentEnergy = 0.000001f;
            }
        }
    }

    void LoadSound()
    {
        GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.INGAME_COMMON);
        GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.INGAME_UI);

        // The character types of all runners are ORed into one mask, so each character sound set
        // loads once however many runners share it. Each tested bit has to match a characterType
        // value for its set to load.
        int charTypeMask = 0;
        foreach (LRCharacter character in InGameParameters.RunnerList)
        {
            if (character != null)
            {
                charTypeMask |= (int)character.characterType;
            }
        }

        if ((charTypeMask & 0x2) == 0x2)
        {
            GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.CHARACTER_BROWN);
        }
        if ((charTypeMask & 0x1) == 0x1)
        {
            GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.CHARACTER_CONY);
        }
        if ((charTypeMask & 0x4) == 0x4)
        {
            GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.CHARACTER_JESSICA);
        }
        if ((charTypeMask & 0x8) == 0x8)
        {
            GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.CHARACTER_LEONARD);
        }

		// Stage missions load the STAGEMISSION sound set. Other modes load a theme set chosen by
		// ThemeId, and unlisted themes load none.
		if( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION ) {
			GameObjectSingleton<SoundManager>.Instance.LoadComponent( SoundComponentType.STAGEMISSION );
		}
		else {
	        switch ((LRThemeNo)InGameParameters.ThemeId)
	        {
	            case LRThemeNo.GARDEN:
	                GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.THEME_1);
	                break;

	            case LRThemeNo.SPACE:
	                GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.THEME_2);
	                break;

	            case LRThemeNo.WEST:
	                GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.THEME_3);
	                break;

	            case LRThemeNo.FOREST:
	                GameObjectSingleton<SoundManager>.Instance.LoadComponent(SoundComponentType.THEME_6);
	                break;

				case LRThemeNo.PARTY_TIME:
					GameObjectSingleton<SoundManager>.Instance.LoadComponent( SoundComponentType.THEME_4 );
					break;

				case LRThemeNo.GHOST:
					GameObjectSingleton<SoundManager>.Instance.LoadComponent( SoundComponentType.THEME_5 );
					break;
	        }	
		}
    }

    void UnLoadSound()
    {
        GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.INGAME_COMMON);
        GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.INGAME_UI);

        switch (InGameParameters.Runner.characterType)
        {
            case LRCharacterType.BROWN:
                GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.CHARACTER_BROWN);
                break;

            case LRCharacterType.CONY:
                GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.CHARACTER_CONY);
                break;

            case LRCharacterType.JESSICA:
                GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.CHARACTER_JESSICA);
                break;

            case LRCharacterType.LEONARD:
                GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.CHARACTER_LEONARD);
                break;
        }

		if( InGameParameters.InGameMode == LRInGameMode.INGAME_MODE_STAGEMISSION ) {
			GameObjectSingleton<SoundManager>.Instance.DestoryComponent( SoundComponentType.STAGEMISSION );
		}
		else {
	        switch ((LRThemeNo)InGameParameters.ThemeId)
	        {
	            case LRThemeNo.GARDEN:
	                GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.THEME_1);
	                break;

	            case LRThemeNo.SPACE:
	                GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.THEME_2);
	                break;

	            case LRThemeNo.WEST:
	                GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.THEME_3);
	                break;

	            case LRThemeNo.FOREST:
	                GameObjectSingleton<SoundManager>.Instance.DestoryComponent(SoundComponentType.THEME_6);
	                break;

				case LRThemeNo.PARTY_TIME:
					GameObjectSingleton<SoundManager>.Instance.DestoryComponent( SoundComponentType.THEME_4 );
					break;

				case LRThemeNo.GHOST:
					GameObjectSingleton<SoundManager>.Instance.DestoryComponent( SoundComponentType.THEME_5 );
					break;
	        }
		}
    }

    PlayMode FindPlayMode(PlayMode.Mode mode)
    {
        // Looks only at components on the child named PlayModes and returns the first whose
        // playMode matches. It returns null when the child or a matching component is missing.
        Transform modeTr = _inst.transform.FindChild("PlayModes");

        if (modeTr == null)
        {
            return null;
        }

        foreach (PlayMode pm in modeTr.GetComponents<PlayMode>())
        {
            if (pm.playMode == mode)
            {
                return pm;
            }
        }
        return null;
    }


    void OnOpenModeCompleted(PlayMode mode)
    {
    }

    void OnCloseModeCompleted(PlayMode mode)
    {
        // Clearing the mode makes MainPlayMode true again before the camera is reset and listeners
        // are told which mode closed.
        curPlayMode = null;
        CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Default, CameraSelector.CAMERATYPE.Run);
        CameraSelector.ResetCamera(true);
        CameraSelector.UpdateCameraPos(1000f);

        EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangePlayMode, 0, (int)mode.playMode);
        EventManager.InvokeEvent(EventManager.EVENTTYPE.ToastUIShowAgain);
    }


    void StartRebirthFadeIn()
    {
        // PlayRebirth is passed as the fade's callback. PostRebirthFadeIn is started at the same
        // time and does not wait for the fade.
        ScreenManager.FadeIn( ScreenManager.FADINGSTYLE.Glow, Color.white, () => { StartCoroutine(PlayRebirth()); }, false, 0.5f );
        StartCoroutine(PostRebirthFadeIn());
    }

    IEnumerator PostRebirthFadeIn()
    {
        // After one second of scaled time this re-enables the skill button for a runner that is
        // not tilting, refreshes the energy warning, and resets the skill and sweat state.
        yield return new WaitForSeconds( 1.0f );

        if (PlayerController.Tilt.Tilting == true)
        {
        }
        else
        {
            EventManager.InvokeEvent(EventManager.EVENTTYPE.SkillButtonEnable, true);
        }

        EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarningUpdate);

        PlayerController.Skill.Dispatch.ReturnToConditionWaiting();
        PlayerController.Effect.ResetSweatEffect();

        yield break;
    }

	public static void RunRelayItem()
	{

		if( InGameManager.relayItemList == null )
		{
			return;
		}

		// Items are processed in the order they were added, then the list is cleared. Anything
		// ProcessItem triggers must not add to this list during the loop, because changing a List
		// during foreach throws.
		foreach( RelayItem _relayItem in InGameManager.relayItemList )
		{
			ProcessItem( _relayItem.itemType, _relayItem.itemValue, _relayItem.effectItem );
		}

		InGameManager.relayItemList.Clear();
	}

    /// <summary>
    /// 한 딜래이 간격으로 아이템을 소지하기 위한 list에 저장
    /// </summary>
    /// <param name="m_GameItemType"></param>
    /// <param name="m_itemValue"></param>
    /// <param name="m_EffectItem"></param>
	public static void AddRelayItem( InGameItemType m_GameItemType, float m_itemValue, eSoundEffectItem m_EffectItem )
	{
		// Creates the list if it has been set to null, so adding always succeeds.
		if( InGameManager.relayItemList == null )
		{
			InGameManager.relayItemList = new List<RelayItem>();
		}

		RelayItem _item = new RelayItem();
		_item.itemType = m_GameItemType;
		_item.itemValue = m_itemValue;
		_item.effectItem = m_EffectItem;
		InGameManager.relayItemList.Add( _item );

	}

	/// <summary>
	/// 아이템 관련 발동 처리
	/// </summary>
	public static void ProcessItem( InGameItemType m_GameItemType, float m_itemValue, eSoundEffectItem m_EffectItem )
	{
		SkillEventManager.SkillEventType item_skill_type;
			item_skill_type = IngameItemBase.GetItemSkillEventType( m_GameItemType );
			// The skill event is raised only when the item type maps to a skill type. The sound
			// plays only when the effect is not NONE.
			if( item_skill_type != SkillEventManager.SkillEventType.None )
			{
				EventManager<SkillEventManager.SkillEventType>.InvokeEvent( item_skill_type, m_itemValue );
			}

			if( m_EffectItem != eSoundEffectItem.NONE )
			{
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(m_EffectItem));
			}

			// AddItemGet is raised for every item, whether or not it has a skill or sound.
			EventManager.InvokeEvent( EventManager.EVENTTYPE.AddItemGet, (int)m_GameItemType, m_itemValue );

            if (m_GameItemType == InGameItemType.SallyItem)
            {
                // The float value is truncated to an int, so 2.7 is reported as 2.
                EventManager.InvokeEvent(EventManager.EVENTTYPE.CatchBonus, (int)m_itemValue);
            }
	}

	//스테이지 모드에서 일정시간 지나면 더이상 몬스터를 밀어내지 않도록 함
	private IEnumerator SetPlayStateReachFinishCoroutine()
	{
        // Only boss-normal missions wait 10 seconds before the runner is stopped. Every other
        // mission stops it right away.
        if (InGameParameters.StageInfo.missionType == LRStageMissionType.BOSS
            && InGameParameters.StageInfo.missionCategory == LRStageMissionCategory.BOSS_NORMAL)
        {
            yield return new WaitForSeconds(10.0f);
        }

		PlayerController.Stop();
		PlayerController.Ani.Stand();
		PlayerController.Skill.StopAllSkill();
		yield break;	
	}
}
