/*
 * Moves the player through jumps and free falls and detects death by falling below the path.
 * JumpControl steps through the Up, Stay, Down, LandingReady and Landing phases, and each phase
 * change feeds speed and gravity into FreeFall, which moves the player and reports Rising, Falling
 * and Landing. The player transform is null from Awake until SetPlayer, which Initialize calls, so
 * that must happen before LateUpdate runs. Jump phases are broadcast as PlayerJump events, and
 * this class also listens to them to set and clear run speeds.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerJumpController : MonoBehaviour
{
	public delegate void LandingDelegate();

	public enum JUMPTYPE {
		None      = 0,
		Normal    = 1,
		Big       = 2,
		BossClear = 3,
	}

	public enum JUMPSTATE {
		Up           = 0,
		Stay         = 1,
		Down         = 2,
		LandingReady = 3,
		Landing      = 4,
	}

	public LandingDelegate OnLanding;

	/// <summary>
	/// A Big jump higher than this plays the BigJump animation. For example, height 12 uses BigJump
	/// while height 8 uses the normal Jump animation.
	/// </summary>
	private const float ANIM_HIJUMP_HEIGHT = 10.0f;
	private const float FALLDIE_DIST		= 1.0f;     // 落下死判定距離
    /// <summary>
    /// Landing inflection at or above this plays the heavy landing sound when not tilting; for
    /// example, 6 plays it.
    /// </summary>
    private const float HAVY_FALL_DIST      = 5.0f;     // 重め着地距離  
    /// <summary>
    /// Threshold used while tilting instead; for example, an inflection of 6 plays nothing there
    /// but 8 does.
    /// </summary>
    private const float HAVY_TILT_FALL_DIST = 8.0f;    // チルト着地中の重め着地距離

	private const float HIGHFALLING_DIST = 1.0f; // Fall時のアニメ開始距離

	/// <summary>
	/// Latch that lets OnFallDie fire once; Initialize and RewindFallDieCallFlag re-arm it.
	/// </summary>
	private bool fallDieCallEnableFlag = false;
    private Transform player;
    private PathController pathController;
    private PlayerAnimController animCtrl;
    private FreeFall freeFall;
    private JumpControl jumpCtrl;
    /// <summary>
    /// Player position at the end of the previous LateUpdate. It is used by CalcDirection and
    /// passed to FreeFall.
    /// </summary>
    private Vector3 lastPosition;

    // パラメーター
    private struct JUMPPARAM { // ジャンプパラメーター
        public float height;  // ジャンプの高さ
        public JUMPSTATEPARAM up;    // 上昇
        public JUMPSTATEPARAM stay;  // 滞空
        public JUMPSTATEPARAM down;  // 下降
        public JUMPFORCEDOWNPARAM forceDown;
    }

    private struct JUMPSTATEPARAM { // ジャンプステートパラメーター
        public float runSpeed;  // 移動速度(km/h)
        public float distance;  // 移動距離
    }

    private struct JUMPFORCEDOWNPARAM {
        public float speed;
        public float camera_damping;
    }

	/// <summary>
	/// Defaults used by Jump when a phase has no positive runSpeed.
	/// </summary>
	private const float DEF_JUMPUP_GRAVITY = -88.4839439392089f;
	private const float DEF_JUMPSTAY_DURATION = 0.0388888865709305f;
	private const float DEF_JUMPDOWN_GRAVITY = -43.4429054260254f;

	/// <summary>
	/// Holds only Normal, Big and BossClear, so indexing with None fails. Values are structs, so
	/// the setters copy an entry out, edit it and store it back.
	/// </summary>
	private Dictionary<JUMPTYPE, JUMPPARAM> jumpParam
		= new Dictionary<JUMPTYPE, JUMPPARAM>() {
		{ JUMPTYPE.Normal,    new JUMPPARAM() },
		{ JUMPTYPE.Big,       new JUMPPARAM() },
		{ JUMPTYPE.BossClear, new JUMPPARAM() },
    };

    public void Initialize() {
        // The capsule collider's center and radius become the fall ray's offset and radius.
        SetPlayer(PlayerController.Prefab.RigidbodyTransform,
            (PlayerController.CharCtrl.collider as CapsuleCollider).center,
            (PlayerController.CharCtrl.collider as CapsuleCollider).radius);
        this.enabled = true;
        fallDieCallEnableFlag = true;
    }

    public void Destroy() {
    }

    void Awake() {
        pathController = GetComponent<PathController>();
        animCtrl       = GetComponent<PlayerAnimController>();
        player         = null;
        // FreeFall starts with zero speed and gravity, and both state callbacks are wired before
        // any update can run.
        freeFall       = new FreeFall();
        freeFall.OnStateChanged = OnFreeFallStateChanged;
        freeFall.ChangeFreeFall(0, 0);
        jumpCtrl       = new JumpControl();
        jumpCtrl.OnStateChanged = OnJumpStateChanged;

    }
    
    // Use this for initialization
    void Start() {
        EventManager.RegisterListener(EventManager.EVENTTYPE.PlayerJump, OnEventJump);
    }

	//--------------------------------------------
	/// <summary>ジャンプ関連のイベント</summary>
	/// <param name="type">種順</param>
	/// <param name="pars">引数</param>
	//--------------------------------------------
	private void OnEventJump(EventManager.EVENTTYPE type, params EventParam[] pars) {
        // Parameters match OnJumpStateChanged's broadcast: [0] jump type, [1] phase, [2] run
        // speed.
        JUMPSTATE state = (JUMPSTATE)pars[1].ival;
        switch (state) {
		case JUMPSTATE.Up:   // 上昇時の更新                
			switch(pars[0].ival){
			// Only the Up phase of a Big jump uses the BigJump speed slot; every other phase uses
			// Jump.
			case (int)JUMPTYPE.Big:
				PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.BigJump, pars[2].fval);
                break;
            default :
                PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.Jump, pars[2].fval);
                break;
            }
			break;
		case JUMPSTATE.Stay: // 滞空中の更新
			PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.Jump, pars[2].fval);
			break;
		case JUMPSTATE.Down: // 下降中の更新
			PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.Jump, pars[2].fval);
			break;
		case JUMPSTATE.LandingReady: // 着地直前
			break;
		case JUMPSTATE.Landing: // 着地時のカメラシェイク
			// Landing unlocks sliding, undoing BigJumpCancelSetting.
			PlayerController.Input.LockSlide = false;
			// Under the SpeedPedal and Run cameras the speeds are removed with ClearSpeedForce;
			// otherwise the ordinary ClearSpeed is used.
			if( GameObjectSingleton<CameraSelector>.Instance.curCamera.CameraType != CameraSelector.CAMERATYPE.SpeedPedal &&
			    GameObjectSingleton<CameraSelector>.Instance.curCamera.CameraType != CameraSelector.CAMERATYPE.Run){
				PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.Jump);
				PlayerController.RunCtrl.ClearSpeed(PlayerSpeedController.SpeedType.BigJump);
			}else{
				PlayerController.RunCtrl.ClearSpeedForce(PlayerSpeedController.SpeedType.Jump);
				PlayerController.RunCtrl.ClearSpeedForce(PlayerSpeedController.SpeedType.BigJump);
			}
			break;
		}
    }

    void LateUpdate() {

        float dt = Time.deltaTime;

        // Splits the frame time into the slices returned by CalcDeltaTime and runs FreeFall, then
        // JumpControl, for each slice until the frame time is used up. For example, if 0.01 of a
        // 0.033 frame is returned, a second pass handles the remaining 0.023.
        do {
            float partDt = jumpCtrl.CalcDeltaTime(dt);
            // While fall death is enabled the floor is float.MinValue, so the player can drop
            // below the path; otherwise the path base height stops the fall.
            freeFall.Update(partDt, PlayerController.Die.EnableFallDie ? float.MinValue : pathController.SyncPathBase().y, lastPosition);
            jumpCtrl.Update(partDt);
            dt -= partDt;
        } while (dt > 0.0f);

        // 死亡確認
        float d = pathController.GetFallDownDistance(player.position);
        // A negative distance means the player is below the path. Below -2 the death callback
        // fires once and the rest of the update is skipped. Between -0.2 and -2, with the
        // animation in state 0, the fall-down animation plays instead.
        if (d < 0) {
            if (InGameManager.IsGameOver == false && PlayerController.Die.EnableFallDie) {
                if (d < -2.0f) {
                    if (fallDieCallEnableFlag == true && PlayerController.Die.OnFallDie != null) {
                        fallDieCallEnableFlag = false;
                        PlayerController.Die.OnFallDie();
                    }
                    return;
                }
                else if (d < -0.2f && (int)animCtrl.State == 0) {
                    animCtrl.FallDown();
                }
            }
        }

        PlayerController.PostUpdatePlayerPosition();
        CameraSelector.UpdateCameraPos(Time.deltaTime);
        // Saved last so the next frame's CalcDirection and FreeFall see this frame's final
        // position.
        lastPosition = player.position;
    }

    public void RewindFallDieCallFlag() {
        fallDieCallEnableFlag = true;
    }

    void OnDrawGizmos() {

        if (freeFall != null) {
            freeFall.DrawDebugPath();
        }
    }


    public FreeFall.State State {
        get { return freeFall.state; }
    }

    public bool IsOnGround {
        // The player counts as grounded only while FreeFall is in its Landing state.
        get { return freeFall.state == FreeFall.State.Landing; }
    }

    public Vector3 CalcDirection() {
        // On the ground this is the actual movement since last frame; in the air it is the
        // transform's forward. With no movement, normalized gives a zero vector.
        return IsOnGround ? (player.position - lastPosition).normalized : player.forward;
    }

    public float GetJumpPercent() {
        return jumpCtrl.GetPercent();
    }

    public void SetPlayer(Transform player, Vector3 fallRay_ofs, float fallRay_r) {
        this.player = player;
        // Resetting lastPosition keeps the first direction and FreeFall update from using a stale
        // position.
        lastPosition = this.player.position;
        freeFall.SetParam(player, fallRay_ofs, fallRay_r);
    }

	/// <summary>ジャンプ関連のパラメーター変更</summary>
	/// <param name="type">ジャンプ種類</param>
	/// <param name="height">ジャンプの高さ</param>
	/// <param name="forceDownSpeed">強制落下速度</param>
	/// <param name="forceDownCameraDamping">強制落下時のカメラ減衰</param>
	public void SetJumpParam(JUMPTYPE type, float height, float forceDownSpeed, float forceDownCameraDamping) {
		JUMPPARAM newParam = jumpParam[type];
		newParam.height = height;
		newParam.forceDown.speed = forceDownSpeed;
		newParam.forceDown.camera_damping = forceDownCameraDamping;
		jumpParam[type] = newParam;
	}

	/// <summary>ジャンプの各ステートの数値を変更する</summary>
	/// <param name="type">ジャンプの種類</param>
	/// <param name="state">ステート</param>
	/// <param name="runSpeed">速度km/h</param>
	/// <param name="dist">距離</param>
	public void SetStateParam(JUMPTYPE type, JUMPSTATE state, float runSpeed, float dist) {
		// States other than Up, Stay and Down leave the entry unchanged, but it is still written
		// back.
		JUMPPARAM newParam = jumpParam[type];
		switch (state) {
		case JUMPSTATE.Up:
			newParam.up.runSpeed = runSpeed;
			newParam.up.distance = dist;
			break;
		case JUMPSTATE.Stay:
			newParam.stay.runSpeed = runSpeed;
			newParam.stay.distance = dist;
			break;
		case JUMPSTATE.Down:
			newParam.down.runSpeed = runSpeed;
			newParam.down.distance = dist;
			break;
		}
		jumpParam[type] = newParam;
	}

	/// <summary>走り状態になる</summary>
    public void Play() {
        Vector3 pos = player.position;
        RaycastHit hitInfo;
		// Casts 40 units down from 20 above the player against ground and obstacle layers. A hit
		// above the player lifts them onto it; for example, y 3 with a hit at 5 becomes 5.
		if (Physics.Raycast(pos + player.up * 20.0f, -player.up, out hitInfo, 40.0f, LayerManager.groundLayerMask | LayerManager.obstacleLayerMask)) {
            if (pos.y < hitInfo.point.y) {
                pos.y = hitInfo.point.y;
                player.position = pos;
                lastPosition = player.position;
            }
        }
        // Starts falling from rest with gravity -120 so the player settles onto the ground.
        ChangeFreeFall(0.0f, -120.0f);
    }

    public void Stop() {
        jumpCtrl.Stop();
    }

    public void SwitchToRun() {
        pathController.SwitchToRun();
    }

    public void SwitchToJump() {
        pathController.SwitchToJump();
    }

    public void ChangeFreeFall(float speed, float gravity) {
        freeFall.ChangeFreeFall(speed, gravity);
    }

    public void Jump(JUMPTYPE type, int animType = -1, bool isStateIgnore = false) {
        switch (type) {
        case JUMPTYPE.Normal:
        case JUMPTYPE.Big:
            // Normal and Big jumps need the player grounded unless isStateIgnore is set; BossClear
            // always proceeds.
            if (freeFall.state != FreeFall.State.Landing && isStateIgnore == false) {
                return;
            }
            break;
        }

		JUMPPARAM param = jumpParam[type];

        if (type == JUMPTYPE.Normal) {
            animCtrl.Jump(true, animType);
		} else if (type == JUMPTYPE.Big) {
			if (param.height > ANIM_HIJUMP_HEIGHT) {
                animCtrl.BigJump(true, animType);
            } else {
                animCtrl.Jump(true, animType);
            }
        } else if (type == JUMPTYPE.BossClear) {
            animCtrl.BossClear();
            // BossClear only picks the animation; the jump itself runs as Normal with Normal's
            // parameters.
            type = JUMPTYPE.Normal;
			param = jumpParam[type];
        }

		//速度
		if( param.up.runSpeed > 0f ){
			jumpCtrl.SetParamByTime(JUMPSTATE.Up, param.height, param.up.distance / param.up.runSpeed, param.up.runSpeed);
		}else{
			jumpCtrl.SetParamByGravity(JUMPSTATE.Up, param.height, DEF_JUMPUP_GRAVITY, PlayerController.RunCtrl.Speed);
		}
        
		if( param.stay.runSpeed > 0f ){
			jumpCtrl.SetParamByTime(JUMPSTATE.Stay, param.height, param.stay.distance / param.stay.runSpeed, param.stay.runSpeed);
		}else{
			jumpCtrl.SetParamByTime(JUMPSTATE.Stay, param.height, DEF_JUMPSTAY_DURATION, PlayerController.RunCtrl.Speed); // 増加低だと落下時に上昇する
		}

		if( param.down.runSpeed > 0f ){
			jumpCtrl.SetParamByTime(JUMPSTATE.Down, param.height, param.down.distance / param.down.runSpeed, param.down.runSpeed);
		}else{
			jumpCtrl.SetParamByGravity(JUMPSTATE.Down, param.height, DEF_JUMPDOWN_GRAVITY, PlayerController.RunCtrl.Speed);
		}

        // From here the phases are reported through OnJumpStateChanged.
        jumpCtrl.Jump(type);
    }

	//--------------------------------------------
	/// <summary>着地直前に落下アニメへ移行する場合</summary>
	//--------------------------------------------
	public void ForceDown() {
        // The fall animation starts only when JumpControl accepts Down, but FreeFall is forced
        // down toward the path base either way.
        if (jumpCtrl.Down()) {
            animCtrl.Jump(false, -1);
        }
        freeFall.ForceDown(pathController.SyncPathBase());
    }

    public void SetState(FreeFall.State state) {
        freeFall.SetState(state);
    }

    void OnFreeFallStateChanged(FreeFall.State state, float inflection) {

        switch (state) {
        case FreeFall.State.Falling:
            // Plays the fall-down animation only when falling begins outside a jump, with
            // JumpControl in Landing, and without tilting.
            if (PlayerController.Tilt.Tilting == false && jumpCtrl.state == JUMPSTATE.Landing) {
                animCtrl.FallDown();
            }
            break;
        case FreeFall.State.Rising:
            animCtrl.PlaneShadowEnable(false);
            break;
        case FreeFall.State.Landing:
            if (PlayerController.Tilt.Tilting == false) {
                animCtrl.Landing();
            }

            // inflection is compared with the heavy landing thresholds; which one applies depends
            // on tilting.
            if ((inflection >= HAVY_FALL_DIST && PlayerController.Tilt.Tilting == false) ||
                (inflection >= HAVY_TILT_FALL_DIST && PlayerController.Tilt.Tilting == true)) {
                string pSound = ContainerDataSoundString.GetSoundString(eSoundEffectCharacter.game_c_landing);
                InGameManager.PlayCharacterSound(pSound, true);
            }
            
            // OnLanding runs on every landing; OnLandingToSlide removes itself after one call.
            if (OnLanding != null) {
				OnLanding();
            }

            animCtrl.PlaneShadowEnable(true);
            break;
        }
    }


    void OnJumpStateChanged(JUMPTYPE type, JUMPSTATE state, float speed, float gravity, float run_speed) {

        switch (state) {
        case JUMPSTATE.Up:
            // The path switches to jump mode before the new speed and gravity are applied.
            // VariousAction is raised only on Up.
            SwitchToJump();
            ChangeFreeFall(speed, gravity);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerJump, (EventParam)(int)type, (EventParam)(int)state, (EventParam)run_speed);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, (EventParam)0);
            break;
        case JUMPSTATE.LandingReady:
            // LandingReady switches back to run mode without changing the free fall.
            SwitchToRun();
			EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerJump, (EventParam)(int)type, (EventParam)(int)state, (EventParam)run_speed);
            break;
        default:
            // Stay, Down and Landing apply the new free-fall values and broadcast the phase.
            ChangeFreeFall(speed, gravity);
			EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerJump, (EventParam)(int)type, (EventParam)(int)state, (EventParam)run_speed);
            break;
        }
    }

    public void playerGroundCollision() {
        // Ignored when the jump is already in Landing.
        if (jumpCtrl.state == JUMPSTATE.Landing) {
            return;
        }

        ForceDown();
        // After forcing down, runs one FreeFall update with a step of 1000 and a floor of
        // float.MinValue.
        freeFall.Update(1000, float.MinValue, lastPosition);
    }

    public void OnPlayerGroundCollision(EventManager.EVENTTYPE type, params EventParam[] pars) {
        // Skipped when ground collision checks are off or while tilting.
        if (PlayerController.Ground.collisionCheck == false) {
            return;
        }

        if (PlayerController.Tilt.Tilting == true) {
            return;
        }

        playerGroundCollision();
    }

    public static void OnLandingToSlide() {
        // Unsubscribes itself first so the slide animation fires on one landing only.
        PlayerController.JumpCtrl.OnLanding -= OnLandingToSlide;
        PlayerController.RunCtrl.SlideAni();
    }

    public void Jump(bool normal) {
        // While BigJumpSkill is running, a request for a normal jump becomes a random big jump.
        SkillBase skillBase = PlayerController.FindSkill(SkillType.BigJumpSkill);
        if (skillBase != null && skillBase.IsSkillRunning) {
            BigJump(eBigJumpType.eBigJumpRandom, ((BigJumpSkill)skillBase).BigJumpData, CameraSelector.CAMERATYPE.BigJump);
            return;
        }
		//コンボ数依存の周囲文字列のセットアップ.ジャンプの方
		PlayerController.Combo.checkNearCombo( 0, MoveState.Jump );
        // animType is 1 for a normal request and -1 otherwise. The jump camera is selected even if
        // Jump returned because the player was airborne.
        Jump(JUMPTYPE.Normal, normal ? 1 : -1);
        CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Jump);
    }

	/// <summary>大跳躍実行</summary>
	/// <param name="jumpType">大跳躍の種類</param>
	/// <param name="data">該当スキルプロパティ</param>
	/// <param name="cameraType">カメラタイプ</param>
	/// <param name="isStateIgnore">状態を無視して飛ぶフラグ</param>
	public void BigJump(eBigJumpType jumpType, CharacterManagerValue data,  CameraSelector.CAMERATYPE cameraType, bool isStateIgnore = false) {
		// The Big entry is overwritten from the skill data on every call, before Jump reads it.
		this.SetJumpParam(JUMPTYPE.Big, data.jumpHeight, data.jumpSkipSpeed, data.jumpSkipDamping);
		this.SetStateParam(JUMPTYPE.Big, JUMPSTATE.Up, data.jumpUpRunSpeed, data.jumpUpDistance);
		this.SetStateParam(JUMPTYPE.Big, JUMPSTATE.Stay, data.jumpStayRunSpeed, data.jumpStayDistance);
		this.SetStateParam(JUMPTYPE.Big, JUMPSTATE.Down, data.jumpDownRunSpeed, data.jumpDownDistance);
		PlayerController.Combo.checkNearCombo(0, MoveState.Big_Jump);
		CameraSelector.SelectCamera(cameraType);
		Jump(JUMPTYPE.Big, -1, isStateIgnore);
	}

    public void JumpBossPass() {
        Jump(JUMPTYPE.BossClear, 1);
    }

    public void BigJumpCancelSetting(bool lockSlide_) {
        // Stays in effect until a Landing event resets it to false.
        PlayerController.Input.LockSlide = lockSlide_;
    }

    public void ChangeGravity(float speed, float gravity) {
        ChangeFreeFall(speed, gravity);
    }
}
