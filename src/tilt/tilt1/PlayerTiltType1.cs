/*
 * Drives the player through a tilt road. Enter resets the motion, picks a camera group by style,
 * starts the base slide sound, cancels and locks character skills and turns off ground collision.
 * While play is running, LateUpdate waits in Ready for the player to be on the ground, then sets
 * the Other speed slot to tiltRoadSpeed and moves to Tilt. Once a TiltLanding event sets
 * tiltControlFlag, device acceleration slides the object sideways within ±tiltMaxDist and rolls it
 * in proportion. Exit snaps to a lane, launches a jump, unlocks skills and zeroes the settings;
 * after landing, LateUpdate sends the exit event and restores collision.
 */
using UnityEngine;
using System.Collections;

public class PlayerTiltType1 : MonoBehaviour, PlayerTiltController {
	/// <summary>
	/// Used only when the player leaves from a side lane; the distance is doubled when the jump
	/// path is computed.
	/// </summary>
	public float exitJumpHeight = 2.0f;
	public float exitJumpDistance = 5.0f;

	/// <summary>
	/// These settings come from outside, and clearAllData sets them all back to zero on exit.
	/// </summary>
	public float tiltDeltaDist { get; set; }
	public float tiltMaxDist { get; set; }
	public float tiltVelocity { get; set; }
	public float tiltDampping { get; set; }
	public float tiltStopThreshold { get; set; }
	public float tiltMaxRot { get; set; }
	public float tiltRoadSpeed { get; set; }
	public bool tiltControlFlag {get; set; }
	public TILT_STYLE tiltStyle { get { return TILT_STYLE.TILT1; } }

	private PlayerAnimController animCtrl;
	private TiltState state;
	private float controlDirection;
	/// <summary>
	/// Holds the base slide sound started in OnEnterTilt; it is stopped in the Exit state.
	/// </summary>
	private AudioObject controlBase = null;
	private eSoundEffectMinigame soundBase = eSoundEffectMinigame.NONE;
	private eSoundEffectMinigame soundEffect2 = eSoundEffectMinigame.NONE;
	/// <summary>
	/// The run speed when tilting starts, used to shape the exit jump from a side lane.
	/// </summary>
	private float savSpeed;
	/// <summary>
	/// Sideways velocity carried from frame to frame and damped each frame.
	/// </summary>
	private float lastVelocity;
	private float lastRotation;
	private bool lastOnGround;
	/// <summary>
	/// Both enter paths set this to 0, so Ready ends on the first grounded frame.
	/// </summary>
	private float readyDuration;

	private enum TiltState {
		None,
		Ready,
		Tilt,
		Exit
	}

	private void Awake() {
		animCtrl = GetComponent<PlayerAnimController>();
		state = TiltState.None;
		soundEffect2 = eSoundEffectMinigame.NONE;
		soundBase = eSoundEffectMinigame.NONE;
		tiltControlFlag = false;
	}

	private IEnumerator Start() {
		// Waits for the three singletons to load before subscribing to TiltLanding.
		while(!GameObjectSingleton<EventManager>.Loaded || !GameObjectSingleton<CameraSelector>.Loaded || !GameObjectSingleton<AssetBundleManager>.Loaded) { yield return null; }
		EventManager.RegisterListener(EventManager.EVENTTYPE.TiltLanding, OnTiltLanding);
	}

	private void LateUpdate() {
		// Nothing advances unless the game is playing, so the ready countdown and the steering
		// pause with it.
		if(InGameManager.PlayState != InGameManager.PLAYSTATE.Playing) {
			return;
		}

		switch(state) {
			case TiltState.None:
				break;

			case TiltState.Ready:
				readyDuration -= Time.deltaTime;
				if(PlayerController.JumpCtrl.IsOnGround && readyDuration <= 0.0f) {
					savSpeed = PlayerController.RunCtrl.Speed;

				
					// Uses the Other slot so it overrides Run, blending over 0.5 s.
					PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.Other, tiltRoadSpeed, 0.5f);

					animCtrl.TiltSlip(false);

					CalcCharRotation();
					lastOnGround = true;
					state = TiltState.Tilt;
				}
				break;

			case TiltState.Tilt:
				if(lastOnGround != PlayerController.JumpCtrl.IsOnGround) {
					lastOnGround = PlayerController.JumpCtrl.IsOnGround;
				}
				// Steering starts only after TiltLanding and stops when OnExitTilt clears the
				// flag.
				if(tiltControlFlag) {
					TiltControl(Time.deltaTime);
				}
				break;

			case TiltState.Exit:
				// controlBase is set to null so later Exit frames skip the stop.
				if(controlBase) {
					controlBase.Stop();
					controlBase = null;
				}
				// The exit event and the collision restore wait until the exit jump lands.
				if(PlayerController.JumpCtrl.IsOnGround) {
					EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerTilt, (EventParam)0, (EventParam)(int)TiltRoadTrigger.EventType.Exit);
					state = TiltState.None;
					PlayerController.Ground.CollisionSet(true);
				}
				break;

			default:
				break;
		}
	}

	public bool Tilting {
		get {
			// Stays false during Exit even though the exit jump is still in progress.
			return (state == TiltState.Ready || state == TiltState.Tilt);
		}
	}

	public void Enter(TiltRoadTrigger.TiltStyle style) {
		OnEnterTilt(style);
		
		// Any other style leaves the current camera group unchanged.
		switch(style) {
		case TiltRoadTrigger.TiltStyle.Type1:
			CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Tilt1, CameraSelector.CAMERATYPE.Run); break;
		case TiltRoadTrigger.TiltStyle.Type2:
			CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Tilt2, CameraSelector.CAMERATYPE.Run); break;
		case TiltRoadTrigger.TiltStyle.Type3:
			CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Tilt3, CameraSelector.CAMERATYPE.Run); break;
		}
	}

	public void Exit() {
		OnExitTilt();
		CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Default, CameraSelector.CAMERATYPE.TiltExit);
	}

	public void Stop() {
		transform.localRotation = Quaternion.identity;
	}

	private void OnTiltLanding(EventManager.EVENTTYPE type, params EventParam[] pars) {
		tiltControlFlag = true;
	}

	private void Ready() {
		lastVelocity = 0.0f;
		lastRotation = 0.0f;
		controlDirection = 0.0f;
	}

	private void OnEnterTilt(TiltRoadTrigger.TiltStyle style) {
		Ready();

		if(style == TiltRoadTrigger.TiltStyle.Type2) {
			// Range Adjust Loading - 점프해서 들어갈 때 땅에 닿이는 시간을 예측하기 어려우니까. 
			// 무조건 보는 시간 > 터치 준비가 늦어서 타이밍 놓치는 중.
			PlayerController.JumpCtrl.Jump(true);
			readyDuration = 0.0f;		// 점프 중에 터치하면 바로 루프 시작하도록.
		}
		else {
			readyDuration = 0.0f;
		}

		state = TiltState.Ready;

		lastOnGround = false;

		PlayerController.RunCtrl.ChangeToCenterLaneForced(false);

		soundBase = eSoundEffectMinigame.tilt_slide_idle;

		// Theme 3 uses the forest slide sound; every other theme uses the default one.
		switch(InGameParameters.ThemeId) {
		default: soundEffect2 = eSoundEffectMinigame.tilt_slide_1; break;
		case 3: soundEffect2 = eSoundEffectMinigame.tilt_slide_forest_1; break;
		}

		controlBase = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(soundBase));

		// Skills stay locked until OnExitTilt sends ChangeSkillLock with false.
		EventManager.InvokeEvent(EventManager.EVENTTYPE.CancelCharSkill, null);
		EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeSkillLock, (EventParam)true);
		PlayerController.Ground.CollisionSet(false);
	}

	private void OnExitTilt() {
		AdjustLane();
		animCtrl.TiltSlipEnd();
		transform.localRotation = Quaternion.identity;

		// From the center lane a normal jump is used. Otherwise gravity and launch velocity come
		// from exitJumpHeight, the doubled distance and savSpeed, with gravity passed negated.
		if(PlayerController.RunCtrl.CurrentLane == eLineType.Center) {
			PlayerController.JumpCtrl.Jump(true);
		} else {
			float gravity;
			float velocity;
			CommonUtil.CalculateJumpPath(exitJumpHeight, exitJumpDistance * 2, savSpeed, out gravity, out velocity);
			PlayerController.JumpCtrl.ChangeGravity(velocity, -gravity);
		}

		tiltControlFlag = false;
		state = TiltState.Exit;

		EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeSkillLock, (EventParam)false);

		// Must run after the jump is computed, because it resets savSpeed to zero.
		clearAllData();
	}
	
	private void clearAllData()
	{
		controlDirection = 0.0f;
		savSpeed = 0.0f;

		lastVelocity = 0.0f;
		lastRotation = 0.0f;
		lastOnGround = false;

		readyDuration = 0.0f;
		tiltDeltaDist = 0.0f;
		tiltMaxDist = 0.0f;
		tiltVelocity = 0.0f;
		tiltDampping = 0.0f;
		tiltStopThreshold = 0.0f;
		tiltMaxRot = 0.0f;
		tiltRoadSpeed = 0.0f;
	}
	private void AdjustLane() {
		// Converts the character's position into the parent's space, keeps its x and drops the
		// height.
		Vector3 charPos = transform.parent.InverseTransformPoint(PlayerController.CharTransform.position);
		transform.localRotation = Quaternion.identity;
		Vector3 laneTiltPos = transform.localPosition;
		laneTiltPos.x = charPos.x;
		laneTiltPos.y = 0.0f;
		transform.localPosition = laneTiltPos;

		int laneAdjust;
		// The ±0.75 thresholds pick a relative lane change. For example, x = -1.2 gives -1 and x =
		// 0.3 gives 0.
		if(transform.localPosition.x < -0.75) {
			laneAdjust = -1;
		}
		else if(0.75 < transform.localPosition.x) {
			laneAdjust = 1;
		}
		else {
			laneAdjust = 0;
		}

		PlayerController.RunCtrl.ChangeLaneRelativeInsideForced(laneAdjust, true);
	}

	private void TiltControl(float deltaTime) {
		if(!InGameManager.IsGamePlaying) {
			return;
		}

		Vector3 pos = transform.localPosition;

		// 이동량 계산
		tiltDeltaDist = CalcAcceleration(deltaTime);
		pos.x += tiltDeltaDist;

		// 끝에 도달
		if(pos.x > tiltMaxDist) {
			pos.x = tiltMaxDist;
		}
		else if(pos.x < -tiltMaxDist) {
			pos.x = -tiltMaxDist;
		}

		// Tracks the direction of motion and plays the slide sound on the first move and on each
		// reversal. For example, moving right and then x decreasing switches the direction to -1
		// and plays the sound.
		if(controlDirection == 0.0f || (controlDirection == -1.0f && transform.localPosition.x < pos.x)) {
			controlDirection = 1.0f;
			GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(soundEffect2));
		}
		else if(controlDirection == 1.0f) {
			if(transform.localPosition.x > pos.x) {
				controlDirection = -1.0f;
				GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(soundEffect2));
			}
		}

		transform.localPosition = pos;

		// 캐릭터 회전 계산
		CalcCharRotation();
	}

	private float CalcAcceleration(float deltaTime) {
		// 기존 방식
		lastVelocity -= lastVelocity * tiltDampping;	// 반동 감소

		float acceleration = 0.0f;
		// Scales the device's x acceleration; ReverseSwipe flips its sign.
		acceleration = Input.acceleration.x * tiltVelocity * deltaTime;
		if(PlayerController.Input.ReverseSwipe) {
			lastVelocity -= acceleration;
		}
		else {
			lastVelocity += acceleration;
		}

		// Converts the damped velocity into this frame's sideways displacement.
		return lastVelocity * deltaTime;
		// 기존 방식 끝
	}

	private void CalcCharRotation() {
		Vector3 pos = transform.localPosition;
		// The roll is proportional to the slide. For example, tiltMaxRot 30, tiltMaxDist 2 and x 1
		// give 15 degrees about the forward axis.
		float rotDegree = tiltMaxRot * (pos.x / tiltMaxDist);

		float rotDeltaDegree = rotDegree - lastRotation;
		// The rotation is set only when the angle changes, and lastRotation + rotDeltaDegree is
		// the same as rotDegree.
		if(rotDeltaDegree != 0.0f) {
			transform.localRotation = Quaternion.AngleAxis(lastRotation + rotDeltaDegree, Vector3.forward);
			lastRotation = rotDegree;
		}
	}

	public void Initialize(PlayerController Condition) {
	}

	public void Destroy() {
	}
}
