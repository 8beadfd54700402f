/*
 * Drives a tilt-controlled rail ride where the player stands on a TiltBoat whose rotation follows
 * the device accelerometer while run speed and gravity are overridden. Enter resets the rotation
 * integrator and selects a camera group. Tilt3Start moves to the Tilt state, saves the run speed,
 * locks swipes and skills, and starts looping audio. While in Tilt, LateUpdate integrates
 * accelerometer input into a clamped rotation each frame. Exit restores the default camera and,
 * through OnExitTilt, launches an exit jump at the saved speed, detaches the boat and zeroes the
 * tuning values. The Exit state then waits for landing before raising the exit event and returning
 * to None.
 */
using UnityEngine;

public class PlayerTiltType3 : MonoBehaviour, PlayerTiltController
{
  // ==============================================

  public float tiltDeltaDist {
    get;
    set;
  }

  public float tiltMaxDist {
    get;
    set;
  }

  public float tiltVelocity {
    get;
    set;
  }

  public float tiltDampping {
    get;
    set;
  }

  public float tiltStopThreshold {
    get;
    set;
  }

  public float tiltMaxRot {
    get;
    set;
  }

  public float tiltRoadSpeed {
    get;
    set;
  }

  public TiltBoat tiltBoat {
    get;
    set;
  }
  public TILT_STYLE tiltStyle { get { return TILT_STYLE.TILT3; } }

  // ==============================================

  [SerializeField]
  private eSoundEffectMinigame soundRailIn = eSoundEffectMinigame.tilt_rail_in;
  [SerializeField]
  private eSoundEffectMinigame soundRailOut = eSoundEffectMinigame.tilt_rail_out;

  /// <summary>
  /// Used by OnExitTilt to shape the exit jump; the distance is doubled there, and scaled by a
  /// further 1.2 in the center lane.
  /// </summary>
  public float exitJumpHeight = 2f;
  public float exitJumpDistance = 5f;

  // ==============================================

  private PlayerAnimController animCtrl;

  private enum TiltState {
    None = 0,
    Ready,
    Tilt,
    Exit,
  }
  private TiltState state;

  private AudioObject controlBase;
  private AudioObject controlAudio;

  private eSoundEffectMinigame soundBase;
  private eSoundEffectMinigame soundEffect;
  private eSoundEffectMinigame soundEffect2;

  /// <summary>
  /// Run speed captured in Tilt3Start; restored on exit and used to compute the exit jump.
  /// </summary>
  private float saveSpeed;

  /// <summary>
  /// lastVelocity is the integrated angular velocity; lastRotation is the accumulated boat angle,
  /// clamped to ±tiltMaxRot.
  /// </summary>
  private float lastVelocity;
  private float lastRotation;

  private float deltaStep;

  private bool lastOnGround;

  private string[] strTiltAniName;
  private int[] aniIndexArray;
  private int iCurIndex;

  /// <summary>
  /// Previous frame's rotation; comparing against it picks which tilt sound to play.
  /// </summary>
  private float lastShipDegree;

  // Use this for initialization
  void Awake()
  {
    animCtrl = GetComponent<PlayerAnimController>();
    state = TiltState.None;

    soundEffect = eSoundEffectMinigame.NONE;
    soundEffect2 = eSoundEffectMinigame.NONE;
    soundBase = eSoundEffectMinigame.NONE;

    strTiltAniName = new string[]{
      "Tilt3_RunIdle0"
      , "Tilt3_RunIdle1"
      , "Tilt3_RunIdle0"
      , "Tilt3_RunIdle2"
    };

    // Only its length is used, to wrap iCurIndex; it matches the four entries of strTiltAniName.
    aniIndexArray = new int[] {0, 1, 0, 2};
  }
  
  // Update is called once per frame
  void LateUpdate()
  {
    // While not Playing, nothing advances, so a pending exit event also waits.
    if(InGameManager.PlayState != InGameManager.PLAYSTATE.Playing)
      return;

    switch(state)
    {
      case TiltState.None:
        break;
      case TiltState.Ready:
        animCtrl.Tilt3Idle(false);
        state = TiltState.Tilt;
        break;
      case TiltState.Tilt:
        if(lastOnGround != PlayerController.JumpCtrl.IsOnGround)
        {
          lastOnGround = PlayerController.JumpCtrl.IsOnGround;
        }

        TiltControl(Time.deltaTime);
        break;
      case TiltState.Exit:
        if(controlBase)
        {
          controlBase.Stop();
          controlBase = null;
        }
        // The exit event fires only once the exit jump has landed; until then the state stays
        // Exit.
        if(PlayerController.JumpCtrl.IsOnGround)
        {
          EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerTilt, (int)TiltRoadTrigger.TiltStyle.Type3, (int)TiltRoadTrigger.EventType.Exit);
          state = TiltState.None;
        }
        break;
    }
  }

  public bool Tilting
  {
    get { return state == TiltState.Ready || state == TiltState.Tilt; }
  }

  public void Enter(TiltRoadTrigger.TiltStyle style)
  {
    // Resets the integrator and animation index only; the state is left unchanged until Tilt3Start
    // sets Tilt.
    Ready();

    switch(style)
    {
      case TiltRoadTrigger.TiltStyle.Type1:
        CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Tilt1, CameraSelector.CAMERATYPE.Run);
        break;
      case TiltRoadTrigger.TiltStyle.Type2:
        CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Tilt2, CameraSelector.CAMERATYPE.Run);
        break;
      case TiltRoadTrigger.TiltStyle.Type3:
        CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Tilt3, CameraSelector.CAMERATYPE.Run);
        break;
    }
  }

  public void Exit()
  {
    OnExitTilt();
    CameraSelector.SelectCameraGroup(CameraSelector.CAMERAGROUP.Default, CameraSelector.CAMERATYPE.Run);
  }

  public void Stop()
  {
    transform.localRotation = Quaternion.identity;
  }

  private void Ready()
  {
    lastVelocity = 0;
    lastRotation = 0;
    deltaStep = 0;
    
    controlAudio = null;

    iCurIndex = 0;
  }

  public void Tilt3Start()
  {
    state = TiltState.Tilt;
    PlayerController.Input.LockSwipe = true;

    saveSpeed = PlayerController.RunCtrl.Speed;
    PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.Other, tiltRoadSpeed, 0);
    // Zero launch velocity and zero gravity hold the player level on the boat; OnExitTilt restores
    // a real gravity.
    PlayerController.JumpCtrl.ChangeGravity(0, 0);

    soundEffect = eSoundEffectMinigame.tilt_rail_tlit_1;
    soundEffect2 = eSoundEffectMinigame.tilt_rail_tlit_2;
    soundBase = eSoundEffectMinigame.tilt_rail_road;

    animCtrl.Tilt3Idle(true);
    controlBase = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(soundBase));

    // Cycles the idle animations every 2 s after a 3 s delay, until OnExitTilt cancels it.
    InvokeRepeating("SetCharacterIdleAnimation", 3f, 2f);

    GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(soundRailIn));

    EventManager.InvokeEvent(EventManager.EVENTTYPE.CancelCharSkill, null);
    EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeSkillLock, (EventParam)true);
  }

  private void OnExitTilt()
  {
    transform.localRotation = Quaternion.identity;

    float vel, grav;

    //for correcting longer distance exit 
    if (PlayerController.RunCtrl.CurrentLane == eLineType.Center)
    {
      // With the default distance of 5, the center lane gives 5*2*1.2 = 12 and other lanes give
      // 10. The gravity output is negated when it is applied below.
      CommonUtil.CalculateJumpPath(exitJumpHeight, exitJumpDistance * 2 * 1.2f, saveSpeed, out grav, out vel);
    }
    else
    {
      CommonUtil.CalculateJumpPath(exitJumpHeight, exitJumpDistance * 2, saveSpeed, out grav, out vel);
    }

    PlayerController.JumpCtrl.ChangeGravity(vel, -grav);
    animCtrl.Jump(true);
    PlayerController.RunCtrl.SetSpeed(PlayerSpeedController.SpeedType.Other, saveSpeed, 0);

    // tiltBoat must have been assigned before exit; it is released here so the next ride can
    // assign a new one.
    tiltBoat.DetachPlayerAndStop();
    tiltBoat = null;
    CancelInvoke("SetCharacterIdleAnimation");

    state = TiltState.Exit;
    GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(soundRailOut));
    EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeSkillLock, (EventParam)false);
    InGameParameters.SkipEnergyReduce = false;
    // Tuning values are zeroed, so they must be set again before the next Tilt3Start, or
    // tiltMaxRot 0 pins the rotation at 0.
    clearAllData();
  }

  private void clearAllData()
  {
    lastVelocity = 0;
    lastRotation = 0;
    lastOnGround = false;

    tiltDeltaDist = 0;
    tiltMaxDist = 0;
    tiltVelocity = 0;
    tiltDampping = 0;
    tiltStopThreshold = 0;
    tiltMaxRot = 0;
    tiltRoadSpeed = 0;

    iCurIndex = 0;
    lastShipDegree = 0;
  }

  private void TiltControl(float deltaTime)
  {
    deltaStep = CalcAcceleration(deltaTime);
    RotateBoat();
  }

  private void RotateBoat()
  {
    if(!InGameManager.IsGamePlaying) return;

    //apply speed
    lastRotation += deltaStep * 10;

    if(lastRotation > tiltMaxRot) 
    {
      lastRotation = tiltMaxRot;
    } 
    else if(lastRotation < -tiltMaxRot) 
    {
      lastRotation = -tiltMaxRot;
    }

    // Guards the division; the ratio passed to the boat lies in -1..1 because of the clamp above.
    if(tiltMaxRot > 0)
    {
      float tiltTempAngle = (lastRotation/tiltMaxRot);
      tiltBoat.SetTiltBoatIdleAnimation(tiltTempAngle);
    }

    // sound
    if(lastRotation > lastShipDegree)
    {
      if(!controlAudio || !controlAudio.IsPlaying())
      {
        if(controlAudio)
          controlAudio.Stop();
        controlAudio = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(soundEffect));
      }
    }
    else if(lastRotation < lastShipDegree)
    {
      if(!controlAudio || !controlAudio.IsPlaying())
      {
        if(controlAudio)
          controlAudio.Stop();
        controlAudio = GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(soundEffect2));
      }
    }

    lastShipDegree = lastRotation;
  }

  private float CalcAcceleration(float deltaTime)
  {
    //apply dampping
    lastVelocity -= (lastVelocity) * tiltDampping;

    Vector3 acc = Vector3.zero;
    //tilt sensitivity, device speed control
    acc.x = Input.acceleration.x * tiltVelocity * deltaTime;

    // ReverseSwipe inverts the tilt direction.
    if(PlayerController.Input.ReverseSwipe)
    {
      lastVelocity -= acc.x;
    }
    else
    {
      lastVelocity += acc.x;
    }

    // Scaled by deltaTime a second time; the input already included one deltaTime factor.
    return lastVelocity * deltaTime;
  }

  private void SetCharacterIdleAnimation()
  {
    // The index is incremented before use, so the cycle plays RunIdle1, RunIdle0, RunIdle2,
    // RunIdle0 and then repeats.
    iCurIndex++;
    if(iCurIndex >= aniIndexArray.Length) iCurIndex = 0;
    animCtrl.Tilt3IdleRandom(strTiltAniName[iCurIndex], 0.2f);
  }

  #region PlayerController
  /// <summary>
  /// The PlayerTiltController lifecycle members need no work here.
  /// </summary>
  public void Initialize(PlayerController Condition)
  {
  }
  public void Destroy()
  {
  }
  #endregion
}
