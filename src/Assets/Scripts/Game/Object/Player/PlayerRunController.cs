/*
 * Moves the player along the path and handles lane changes on top of the PathController,
 * PlayerAnimController and PlayerSpeedController components that Awake takes from the same
 * GameObject. Each Update, unless paused, checks whether the SpeedPadal speed entry is active and
 * asks OnDash whether it may go on. It then pulls the blended speed from the speed controller and
 * passes it to the path and the animator only when it has changed. Lane changes go through
 * ChangeLaneRelativeInside, which probes the target lane with raycasts, applies several exemptions
 * and two-way split rules, then asks the path controller to move and plays a lane-change or
 * side-clash animation. Repeated same-direction requests are queued in laneChanging and replayed
 * from the OnLaneChanged completion callback, while dash state is shared through
 * PlayerController's speedupPedalInfo, which OnDashEvent reads and clears.
 */
using UnityEngine;

/// <summary>
/// 실제 이동과 애니메이션 Sklecton space 좌표로 인한 움직임에 대응한다.
/// 실제 physics rigidbody의 필요한 EventFly[skate, jetpack ....] event 동작 코드이다.
/// </summary>
public class PlayerRunController : MonoBehaviour
{
    /// <summary>
    /// offset holds the direction of the animated lane change in progress, with 0 meaning none.
    /// count holds how many more changes in that direction are queued behind it.
    /// </summary>
    public struct LaneChangeInfo
    {
        public int offset;
        public int count;
        public void Clear()
        {
            offset = 0;
            count = 0;
        }
    }

    /// <summary>
    /// SetToPos calls the path with no completion and true as its third argument, and clears the
    /// queue. AnimToPos installs OnLaneChanged as the completion and records the offset. None
    /// clears the queue and uses neither.
    /// </summary>
    public enum LaneChangeType
    {
        None,
        SetToPos,
        AnimToPos,
    }

    /// <summary>
    /// Dash cancels itself when Begin returns false, Update ends an active dash when Check returns
    /// false, and CancelDash sends End.
    /// </summary>
    public delegate bool DashDelegate(SUBACTIONSTATE state);
    public DashDelegate OnDash = null;
    public enum SUBACTIONSTATE
    {
        Begin,
        Check,
        End,
    }

    private bool isRunIdle = false;
    public bool RunIdle
    {
        get { return isRunIdle; }
        set { isRunIdle = value; }
    }
    
    // Spline
    PathController pathController;
    /// <summary>
    /// UpdateSpeed compares the new blended speed with this value to decide whether to push it.
    /// </summary>
    public float Speed { get { return pathController.Speed; } }
    public PathController Path { get { return pathController; } }
    
    // Touch, Key input
    PlayerAnimController animCtrl;
    
    // Command skill
    PlayerSpeedController speedCtrl;

    public float LaneChangeSpeed
    {
        get { return pathController.LaneChangeSpeed; }
        set { pathController.LaneChangeSpeed = value; }
    }
    public eLineType CurrentLane { get { return pathController.CurrentLane; } }
    private LaneChangeInfo laneChanging;
    
    // 잠시 정지 클리어 하지는 않는다
    private bool paused;
    public eTwoWaySplitType beforeTwoWaySplitType;		// 지금 탈것과 다른 타입 

	public eTwoWaySplitType m_twoWaySplitType;			// 지금 탈것과 연동
	public eTwoWaySplitType TwoWaySplitType
	{
		get { return m_twoWaySplitType; }
		set { m_twoWaySplitType = value; }
	}

    /// <summary>
    /// Only AnimToPos stores a nonzero offset, so this is true just while such a change runs. It is
    /// cleared by OnLaneChanged or any Clear call.
    /// </summary>
    public bool LaneChanging { get { return (!laneChanging.offset.Equals(0)); } }
    public LaneChangeInfo LaneChangingEvery { get { return laneChanging; } set { laneChanging = value; } }
    public bool Paused { get { return paused; } set { paused = value; } }
    
    /// <summary>
    /// I know It`s bad news.. bad coding .. but.....
    /// </summary>
    System.Collections.IEnumerator PauseAndRun(float delay)
    {
        Pause();
        yield return new WaitForSeconds(delay);
        Resume();
    }

    /// <summary>
    /// Event
    /// </summary>
    private void OnLaneChanged()
    {
        int c_offset = this.laneChanging.offset;
        this.laneChanging.offset = 0;

        // Queued moves are dropped rather than replayed once play stops or swipes are locked.
        if (InGameManager.IsGamePlaying == false || PlayerController.Input.LockSwipe)
        {
            laneChanging.count = 0;
            return;
        }

        if (laneChanging.count > 0)
        {
            laneChanging.count--;
            ChangeLaneRelative(c_offset, LaneChangeType.AnimToPos);
        }
    }

    public void Initialize()
    {
        // From here on, Dash, Update and CancelDash consult speedupPedalInfo through OnDashEvent.
        OnDash += OnDashEvent;

        enabled = true;
    }

    public void Destroy()
    {
    }

    private void Awake()
    {
        // These components are expected on the same GameObject as this one.
        pathController = GetComponent<PathController>();
        animCtrl = GetComponent<PlayerAnimController>();
        speedCtrl = GetComponent<PlayerSpeedController>();
        
        laneChanging.Clear();
        paused = false;
    }

    private void Update()
    {
        // A pause freezes both the dash check and speed blending, since UpdateSpeed is not called.
        if (paused) return;

        int c_index = (int)PlayerSpeedController.SpeedType.SpeedPadal;

        if (speedCtrl.SpeedStack[c_index].Enabled == true && speedCtrl.SpeedStack[c_index].seton == true)
        {
            // When the delegate refuses, the SpeedPadal speed is cleared over data seconds, and
            // CancelDash is scheduled after the same delay. data is the duration stored by Dash
            // through SetData. With decreaseTime 2, the ramp-down gets 2 as its duration and
            // CancelDash fires 2 seconds later.
            if (OnDash != null && OnDash(SUBACTIONSTATE.Check) == false)
            {
                ClearSpeed(PlayerSpeedController.SpeedType.SpeedPadal, speedCtrl.SpeedStack[c_index].data);

                Invoke("CancelDash", speedCtrl.SpeedStack[c_index].data);
            }
        }
        UpdateSpeed(Time.deltaTime);
    }

    private void UpdateSpeed(float deltaTime)
    {
        // The speed controller advances by deltaTime and returns the combined speed. The path gets
        // it with a 0 blend time, so any smoothing comes from the speed controller. Calls with 0
        // from SetSpeed and ClearSpeed let a stack change reach the path in the same frame.
        float newSpeed = speedCtrl.UpdateSpeed(deltaTime);
        if (newSpeed != Speed)
        {
            pathController.SetSpeed(newSpeed, 0f);
            animCtrl.SetPlayerSpeed(newSpeed);
        }
    }

    public void Play()
    {
        paused = false;
        pathController.Play();
    }

    public void Stop()
    {
        // Unlike Pause, Stop also ends any dash, which resets the camera and pedal info through
        // OnDash End.
        paused = true;
        pathController.Stop();

		CancelDash( );
    }

    public void Pause()
    {
        paused = true;
        pathController.Pause();
    }

    public void Resume()		
    {
        paused = false;
        pathController.Resume();
    }

    public void Seek(float normalizedTime)
    {
        pathController.seekTweenePosition(normalizedTime);
    }

    /// <summary>
    /// 지금 현재 스피드로 고정하여야한다. 예를 들어 낙하하면서 시작하면.    과... 제동대역에서 스피드 속도로
    /// 이동하면서 시작하는 방식의 스테이지 특징이 게임성이 해친다고하여 속력을 지정하지 않기 위해 스택 값을 0으로 만든다..
    /// </summary>
    public void ClearSpeedForce( PlayerSpeedController.SpeedType type )
    {
        PlayerController.Speed.SpeedStack[(int)type].speed = 0f;
        PlayerController.Speed.SpeedStack[(int)type].seton = false;

    }

    public void ClearSpeed(PlayerSpeedController.SpeedType type, float duration = 0f)
    {
        speedCtrl.ClearSpeed(type, duration);
        UpdateSpeed(0f);
    }

    /// <summary>
    /// The result is always true, whatever the speed controller does.
    /// </summary>
    public bool SetSpeed(PlayerSpeedController.SpeedType type, float speed, float duration = 0f)
    {
        speedCtrl.SetSpeed(type, speed, duration);
        UpdateSpeed(0f);
        return true;
    }

    private void ChangeLaneRelativeInside(int offset, LaneChangeType type)
    {
        // A request in the same direction as the running change only increments count, because the
        // product of the offsets is positive. An opposite request, for example -1 against 1 with
        // product -1, drops the queue and is processed now.
        if (laneChanging.offset != 0)
        {
            if (offset * laneChanging.offset > 0)
            {
                laneChanging.count++;
                return;
            }
            else
            {
                laneChanging.Clear();
            }
        }

        bool unable;
		bool isClash;
        PlayerAnimController.OFFSETDIR dir = (offset < 0) ? PlayerAnimController.OFFSETDIR.Left : PlayerAnimController.OFFSETDIR.Right;

        PathController.ChangeCompletionDelegate completion;
        // This flips the forward part of the airborne probe below when swipes are reversed.
        int switchReverse = PlayerController.Input.ReverseSwipe ? -1 : 1;

        if (offset != 0)
        {
            Vector3 ht;
            Vector3 toPos;
            Vector3 middlePos;
            Vector3 dirvec;
            float toDis;
            bool unable2 = false;
            
            bool unable3 = false;

			RaycastHit hit;
			RaycastHit hit3;
			RaycastHit hit2;

            Transform rig = PlayerController.RigidbodyTransform;
            if (PlayerController.Input.ReverseSwipe == false)
            {

                // The first probe starts one unit above the rig and aims at a point
                // Speed*LaneChangeSpeed ahead and offset*RoadWidth sideways. The ray starts 40% of
                // the way there and covers the remaining 60%. Example: ht at the origin and toPos
                // at (3,0,10) give middlePos (1.2,0,4) and a ray of about 6.26.
                ht = rig.position + rig.up;
                toPos = ht + rig.forward * this.Speed * this.LaneChangeSpeed + rig.right * offset* PathController.RoadWidth;
                middlePos = ht * 0.6f + toPos * 0.4f;
                dirvec = toPos - middlePos;
                toDis = dirvec.magnitude;
				isClash = Physics.Raycast(middlePos, dirvec, out hit, toDis, LayerManager.groundLayerMask | LayerManager.obstacleLayerMask);
                if (isClash)
                {
                    if (PlayerController.CanIgnoreObject())
                    {
                        isClash = false;
                    }
                    else
                    {
                        // On a real hit, a second ray runs forward from just above the ground in
                        // the target lane, starting one unit behind the rig. If it hits and the
                        // first probe's hit normal is steeper than 0.3 toward rig.up, the clash is
                        // dropped, so upward-facing surfaces don't block.
                        ht = rig.position + rig.up * 0.05f + rig.right * offset * PathController.RoadWidth - rig.forward;

                        unable3 = Physics.Raycast(ht, rig.forward, out hit3, this.Speed * this.LaneChangeSpeed, LayerManager.groundLayerMask | LayerManager.obstacleLayerMask);

                        if (unable3 == true && Vector3.Dot(rig.up, hit.normal) > 0.3f)
                        {
                            isClash = false;
                        }
                    }
                }

                // 파이프이벤트때 슬라이드를 써서 파이프와 붙어있을 때 슬라이드중 방항전환으로 문제가 발생하는것으로.. 보인다
                if (isClash == true && PlayerController.Sliding == true)
                {
                    ht = rig.position + PlayerController.RigidbodyTransform.up * 0.05f;
                    toPos = ht + rig.forward * this.Speed * this.LaneChangeSpeed + rig.right * offset * PathController.RoadWidth;
                    middlePos = ht * 0.6f + toPos * 0.4f;
                    dirvec = toPos - middlePos;
                    toDis = dirvec.magnitude;
					unable2 = Physics.Raycast(middlePos, dirvec, out hit2, toDis, LayerManager.groundLayerMask | LayerManager.obstacleLayerMask);
                }

                if (PlayerController.Sliding && unable2 == false && isClash == true)
                {
                    isClash = false;
                }
            }
            else
            {
                // With reversed swipes, only one sideways ray of RoadWidth is cast from half a
                // unit up.
                ht = rig.position + rig.up * 0.5f;
                dirvec = rig.right * offset;

                isClash = Physics.Raycast(ht, dirvec, out hit, PathController.RoadWidth, LayerManager.groundLayerMask | LayerManager.obstacleLayerMask);
            }

            // In the air, a clear result is checked again with a sideways ray from just above the
            // rig, slightly ahead by Speed*0.05. This ray's result replaces isClash.
            if (isClash == false
                && PlayerController.JumpCtrl.IsOnGround == false)
            {
                ht = rig.position + rig.up * 0.05f + rig.forward * this.Speed* 0.05f * switchReverse;
                dirvec = rig.right * offset;

				isClash = Physics.Raycast(ht, dirvec, out hit, PathController.RoadWidth, LayerManager.groundLayerMask | LayerManager.obstacleLayerMask);
            }

            // The exemptions below apply only to obstacle-layer hits, or to ground-layer hits
            // while airborne. Each mask comparison holds when the mask is just the hit object's
            // layer bit. Any other clash stands.
            if (isClash && hit.collider != null)
            {
                if ((((1 << hit.transform.gameObject.layer) & LayerManager.groundLayerMask) == LayerManager.groundLayerMask && PlayerController.JumpCtrl.IsOnGround == false)
                   || ((1 << hit.transform.gameObject.layer) & LayerManager.obstacleLayerMask) == LayerManager.obstacleLayerMask)
                {

                    // skyDash skill 
                    if (isClash)
                    {
                        // A skill able to pass obstacles cancels the clash.
                        if (CharSkillDispatch.checkSkillPassObstacle()) isClash = false;
                    }


                    if (isClash)
                    {
						ObstacleBase obstacle = hit.transform.GetComponent<ObstacleBase>();
                        if (null != obstacle)
                        {
                            // 앞쪽 보기 사각 방향 방해 물체 체크 위한
                            float fDot = Vector3.Dot(obstacle.transform.forward,
                                PlayerController.RigidbodyTransform.forward);

                            fDot = Mathf.Abs(fDot);

                            // The exemption needs the obstacle's forward to be more than slightly
                            // aligned with the player's, in either direction. An obstacle turned
                            // 90 degrees gives |dot| near 0 and keeps the clash, unless it is
                            // flagged with a right or left collider side.
                            if (fDot > 0.1f)
                            {
                                if (obstacle.GetColliderSide(ColliderSideType.RightSide) || obstacle.GetColliderSide(ColliderSideType.LeftSide))
                                {
                                    isClash = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            isClash = false;
        }

        // This runs before the split and clash checks, so every failure path below must clear
        // laneChanging, or an AnimToPos offset would leave LaneChanging stuck true.
        switch (type)
        {
            case LaneChangeType.SetToPos:
                completion = null;
                unable = true;
                laneChanging.Clear();
                break;
            case LaneChangeType.AnimToPos:
                completion = OnLaneChanged;
                unable = false;
                laneChanging.offset = offset;
                break;
            default:
                completion = null;
                unable = false;
                laneChanging.Clear();
                break;
        }

        // 두갈래 길에서 이미 상대 갈림길을 갖는 경우는 나타날 수 없다. 하지만 중앙위치의 두갈래길이 둘다 나타난 경우를 대비 해보자
        if (TwoWaySplitType != eTwoWaySplitType.Split_NONE)
        {
            bool LaneMoveY = false;
            if (TwoWaySplitType == eTwoWaySplitType.Split_1_1_1)
            {
                LaneMoveY = true;   // 1 1 1 통합 형태이면 이쪽방향으로는 가질못하니 못하게 처리
            }
            else if (CurrentLane == eLineType.Left)
            {                                                           // 한 갈래로 좌로 붙어있음
				if (dir == PlayerAnimController.OFFSETDIR.Right && TwoWaySplitType == eTwoWaySplitType.Split_1_11)	// 우쪽으로가는데 1_11 로 왼쪽으로 갈리면 못가게 한다.
				{
					LaneMoveY = true;
				}
			}
            else if (CurrentLane == eLineType.Center)
            {                                                           // 한 갈래로 중앙에 붙어있음
				if (dir == PlayerAnimController.OFFSETDIR.Right && TwoWaySplitType == eTwoWaySplitType.Split_11_1)	// 두 갈래로 우쪽에 붙어있음 , 왼쪽으로 가면 못가게 처리
				{
					LaneMoveY = true;
				}
				else if( dir == PlayerAnimController.OFFSETDIR.Left && TwoWaySplitType == eTwoWaySplitType.Split_1_11)	// 좌쪽에 붙어있으면 우쪽으로 나뉜 경우 왼쪽으로 가면 못간다
				{
					LaneMoveY = true;
				}

            }
            else if (CurrentLane == eLineType.Right)
            {

				if (dir == PlayerAnimController.OFFSETDIR.Left && TwoWaySplitType == eTwoWaySplitType.Split_11_1)    // 우측의 두갈래 길에서 좌측길로 이동 못하게
					LaneMoveY = true;

            }

			if (LaneMoveY == true)
			{

				// The side-clash animation is only played when grounded and not sliding, both here
				// and for clashes below.
				if (PlayerController.JumpCtrl.IsOnGround == true && animCtrl.State != MoveState.Slide)
				{
					animCtrl.SideClash(dir);
				}
				laneChanging.Clear();
				return;
            }
        }




		// The path is asked to move only when no clash was found, and a false result is handled
		// like a clash. An offset of 0 reaches this call with isClash false.
		if ( isClash == true || pathController.ChangeCurrentLaneRelative(offset, completion, unable) == false)
        {
            if (PlayerController.JumpCtrl.IsOnGround == true && animCtrl.State != MoveState.Slide)
            {
                animCtrl.SideClash(dir);
            }

            laneChanging.Clear();

            return;
        }

        if (offset != 0)
		{
			// On the ground the full lane-change animation plays. In the air or while sliding,
			// only the facing direction is set, so the turn shows at once.
			if (PlayerController.JumpCtrl.IsOnGround == true && animCtrl.State!= MoveState.Slide) {
				animCtrl.LaneChange(dir);
			} else {
				// 에어벤더나 폴라곤 자동 조정 상황에서 원활함을 위해 점프 상황에서는 즉각 반응 하도록 처리
				animCtrl.SetPlayerDir(dir);
			}
        }
    }
    
    /// <summary>
    /// A false Begin from OnDash aborts the dash, which happens when no pedal info is assigned. The
    /// SpeedPadal speed is blended in over 0.35 seconds, and duration is stored as the entry's data
    /// for Update's ramp-down. Only the NORMAL type plays the dash animation.
    /// </summary>
    public void Dash(float speed, float duration, DASH_TYPE dashType)
    {
        // 동작이 취소된 경우
        if ((OnDash != null && OnDash(SUBACTIONSTATE.Begin) == false))
        {
            return;
        }
        SetSpeed(PlayerSpeedController.SpeedType.SpeedPadal, speed, 0.350f);
        speedCtrl.SetData(PlayerSpeedController.SpeedType.SpeedPadal, duration);

         

        if (dashType == DASH_TYPE.NORMAL)
        {
            animCtrl.Dash(true);
        }
    }

    public void CancelDash()
    {  
		// Removes any pending CancelDash scheduled by Update, so a manual cancel is not followed
		// by a second one.
		CancelInvoke("CancelDash");

		// The speed is cleared here only when no pedal info is assigned at the time of the check
		// and the entry still has positive speed.
		if (null == GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo && speedCtrl.SpeedStack[(int)PlayerSpeedController.SpeedType.SpeedPadal].speed > 0.0f)
        {
            ClearSpeed(PlayerSpeedController.SpeedType.SpeedPadal,0.0f);
        }

        animCtrl.Dash(false);

        // 동작이 취소된 경우
        if (OnDash != null)
        {
            OnDash(SUBACTIONSTATE.End);
        }
    }

    public void SlideAni()
	{
        animCtrl.Slide();
    }

    /// <summary>
    /// Disables split rules while keeping the current type in beforeTwoWaySplitType for
    /// ReturnTwoWaySplitType to restore.
    /// </summary>
    public void BackupTwoWaySplitType()
    {
        beforeTwoWaySplitType = m_twoWaySplitType;
        m_twoWaySplitType = eTwoWaySplitType.Split_NONE;
    }

    public void ReturnTwoWaySplitType()
    {
        m_twoWaySplitType = beforeTwoWaySplitType;
    }

    public void ChangeCharacterSpeedData(CharacterMoveData cmd, float smooth, bool eventShowFlag, int speedIndex, int roadLevel)
    {
		// 레벨 히스토리 로드가 아니면.
		if (GameObjectSingleton<PlayerController>.Instance.lastSpeedIndex != speedIndex) 
		{
			// 캐릭터 스피드 변경 성공.레벨 히스토리 로드는 종료가 호출된다. 로드 유지중.. 이경우엔 캐릭터 스피드 이벤트가 없다.
			if (roadLevel != 0)
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeCharacterMoveDataFinished, new EventParam[] {});
			}
			
			if (GameObjectSingleton<PlayerController>.Instance.lastSpeedIndex == -1)
			{
				smooth = 0;
			}
			GameObjectSingleton<PlayerController>.Instance.lastSpeedIndex = speedIndex;
		}

        // Lane-change speed, run speed and all three jump phases are applied on every call,
        // whether or not the index changed.
        LaneChangeSpeed = cmd.pathManagerValue.changePath;

        SetSpeed(PlayerSpeedController.SpeedType.Run, cmd.runSpeed, smooth);


        PlayerController.JumpCtrl.SetJumpParam(PlayerJumpController.JUMPTYPE.Normal, cmd.charManagerValue.jumpHeight, cmd.charManagerValue.jumpSkipSpeed, cmd.charManagerValue.jumpSkipDamping);
        PlayerController.JumpCtrl.SetStateParam(PlayerJumpController.JUMPTYPE.Normal, PlayerJumpController.JUMPSTATE.Up, cmd.charManagerValue.jumpUpRunSpeed, cmd.charManagerValue.jumpUpDistance);
        PlayerController.JumpCtrl.SetStateParam(PlayerJumpController.JUMPTYPE.Normal, PlayerJumpController.JUMPSTATE.Stay, cmd.charManagerValue.jumpStayRunSpeed, cmd.charManagerValue.jumpStayDistance);
        PlayerController.JumpCtrl.SetStateParam(PlayerJumpController.JUMPTYPE.Normal, PlayerJumpController.JUMPSTATE.Down, cmd.charManagerValue.jumpDownRunSpeed, cmd.charManagerValue.jumpDownDistance);
    }

    public void Run(eRunType type, bool isState = false, bool isRebirth = false)
    {
        // On rebirth with energy below the warning threshold, the warning flag is raised before
        // the run animation starts.
        if (isRebirth == true
            && InGameParameters.CurrentEnergy < InGameParameters.GetReduceWarningValue())
        {
            InGameParameters.EnergyWarning = true;
        }

        PlayerController.Ani.Run(type, isState, isRebirth);
        PlayerController.Ani.PlaneShadowEnable(true);
    }

    public void Run_Idle(float idleType)
    {
        PlayerController.Ani.Run_Idle(idleType);
    }

    public void Rigid_Hit()
    {
        PlayerController.Ani.Rigid_Hit();
    }

    public void Stand()
    {
        EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyWarningUpdate, new EventParam[] {});
        PlayerController.Ani.Stand(false);
    }

    /// <summary>
    /// 슬라이드 모션
    /// </summary>
    public void Slide()
    {
        // A locked slide ignores the request entirely, with no combo check and no event.
        if (PlayerController.Input.LockSlide)   return;

        PlayerController.Combo.checkNearCombo(0, MoveState.Slide);

        EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, new EventParam[] { (EventParam)1 }); // Event Report
        
        // When not yet landing, the slide is deferred by subscribing OnLandingToSlide and forcing
        // a fall. When already landing, it starts right away.
        if (PlayerController.JumpCtrl.State != FreeFall.State.Landing)
        {
            PlayerController.JumpCtrl.OnLanding += PlayerJumpController.OnLandingToSlide;
            PlayerController.JumpCtrl.ForceDown();
        }
        else
        {
            PlayerJumpController.OnLandingToSlide();

        }
    }

    public void Dash(SpeedupPedal speedupPedalInfo, bool cancelToDash = false, DASH_TYPE dashType = DASH_TYPE.NORMAL)
    {
        // 이거타고 있으면.. 다시 하게 될때 제대로 적지 못하는 문제 발생
        if (null != GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo)
        {
            CancelDash();
        }

        GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo = speedupPedalInfo;

        // The new info is non-null by now, so OnDashEvent's Begin passes. maxSpeed becomes the
        // dash speed and decreaseTime the ramp-down duration.
        Dash(GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo.maxSpeed, GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo.decreaseTime, dashType);
    }

    #region Event
    public void OnChangeCharacterSpeed(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // Expected parameter order: 0 is the move data, 1 the speed index, 2 the smooth time, 3
        // the show flag, and 4 the road level.
        ChangeCharacterSpeedData(pars[0].GetObject<CharacterMoveData>(), pars[2].fval, pars[3].bval, pars[1].ival, pars[4].ival);
    }

    public bool OnDashEvent(SUBACTIONSTATE state)
    {
        // With no pedal info, Begin cancels the dash and Check ends it on the next Update.
        if ( null == GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo)
        {
            return false;
        }

        switch (state)
        {
            // 동작이 시작하는 경우
            case SUBACTIONSTATE.Begin:
            {
                CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.SpeedPedal);
            }
            break;

            // 중간에 체크하는 경우( false 리턴시 동작 끝남 )
            case SUBACTIONSTATE.Check:
            {
                // Once exitSpeedPedal is set, Update's Check call triggers the speed clear and the
                // delayed CancelDash.
                if (GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo.exitSpeedPedal == true)
                {
                    return false;
                }
            }
            break;

            // 동작을 종료하는 경우
            case SUBACTIONSTATE.End:
            {
                CameraSelector.SelectCamera(CameraSelector.CAMERATYPE.Run);
                GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo.TurnOffEffect();
                GameObjectSingleton<PlayerController>.Instance.speedupPedalInfo = null;
            }
            break;
        }

        return true;
    }

    public void OnEventSlide(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        // The capsule height comes from GetCharHeight with pars[0].bval.
        float f_charheight = GameObjectSingleton<PlayerController>.Instance.GetCharHeight(pars[0].bval);

        CapsuleCollider l_capS = PlayerController.Prefab.charCtrl.collider as CapsuleCollider;
        l_capS.height = f_charheight;
        Vector3 l_centerS = l_capS.center;
        // The center sits half the height plus 0.001 up, so the capsule bottom rests 0.001 above
        // the pivot. A height of 1 gives center y 0.501.
        l_centerS.y = (f_charheight * 0.5f) + 0.001f;
        l_capS.center = l_centerS;
    }
    #endregion

    /// <summary>
    /// Only the left and right lanes move one step inward. Other lanes do nothing.
    /// </summary>
    public void ChangeToCenterLaneForced(bool adjustFlag)
    {
        switch (CurrentLane)
        {
            case eLineType.Left:
                ChangeLaneRelativeInsideForced(1, adjustFlag);
                break;
            case eLineType.Right:
                ChangeLaneRelativeInsideForced(-1, adjustFlag);
                break;
        }
    }

    /// <summary>
    /// Skips the raycast probes, split rules and queueing of ChangeLaneRelativeInside. It drops any
    /// queued moves and moves the path through its forced change.
    /// </summary>
    public void ChangeLaneRelativeInsideForced(int offset, bool adjustFlag)
    {
        PlayerAnimController.OFFSETDIR dir = (offset < 0) ? PlayerAnimController.OFFSETDIR.Left : PlayerAnimController.OFFSETDIR.Right;

        laneChanging.Clear();
        
        pathController.ChangeCurrentLaneRelativeForced(offset, adjustFlag);

        if (offset != 0)
        {
            if (PlayerController.JumpCtrl.IsOnGround == true && animCtrl.State != MoveState.Slide)
            {
                animCtrl.LaneChange(dir);
            }
            else
            {
                     // 에어벤더나 폴라곤 자동 조정 상황에서 원할한 처리를 위해 점프 상황에서는 즉각 반응 하도록 처리
                animCtrl.SetPlayerDir(dir);
            }
        }
    }


	/// <summary>
	/// Same lane mapping as the forced version, but it goes through the normal checked path with
	/// the given change type.
	/// </summary>
	public void ChangeToCenterLane(LaneChangeType type = LaneChangeType.AnimToPos )
    {
        switch (CurrentLane)
        {
            case eLineType.Left:
                ChangeLaneRelativeInside(1, type);
                break;
            case eLineType.Right:
                ChangeLaneRelativeInside(-1, type);
                break;
        }
    }

    public void ChangeLaneRelative(int offset, LaneChangeType type = LaneChangeType.AnimToPos)
    {
        // The near-combo check runs for any nonzero offset, even when the change was queued or
        // blocked.
        ChangeLaneRelativeInside(offset, type);

        if (offset != 0)
        {
            PlayerController.Combo.checkNearCombo(offset, MoveState.Lane_Move);
        }
    }

}
