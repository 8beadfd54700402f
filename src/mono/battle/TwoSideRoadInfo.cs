/*
 * Forked road piece: the player runs the centre path, and at its end OnReachEnd switches onto the
 * left or right waypoint set of the player's lane. Spawning and the next road's placement then
 * follow that fork. A PrePathCompleted handler, subscribed in OnStartRoad and removed in
 * OnExitRoad or OnReachEnd, handles arriving in the centre lane. Invincibility skills only shift
 * the lane, a running shield breaks and grants brief invincibility, and otherwise the player takes
 * energy damage or dies.
 */
using System.IO;
using UnityEngine;

public class TwoSideRoadInfo : RoadInfoBase
{
	/// <summary>
	/// These are one-shot thresholds on the normalized path position, where float.MaxValue means
	/// disarmed. checkSkill guards the TurnCorner event before the fork, and checkSpeed guards the
	/// move-data reset after it.
	/// </summary>
	private float checkSpeed;
	private float checkSkill;
	
	
	/// <summary>
	/// Stays None until EnterCurve records the lane the player forked into.
	/// </summary>
	private eLineType forkLane;
	private bool ForkedLane { get { return forkLane != eLineType.None; } }
	public eLineType LineType { get { return ForkedLane ? forkLane : eLineType.Center; } }

	public RoadInfoData leftForkData = new RoadInfoData();
	public RoadInfoData rightForkData = new RoadInfoData();
	
	public override void Awake()
	{
		base.Awake();
		checkSpeed = float.MaxValue;
		checkSkill = float.MaxValue;
		forkLane = eLineType.None;
	}
	
	void Update()
	{
		float el = PlayerController.RunCtrl.Path.GetNormalizedPosition();
		if (!ForkedLane && checkSkill < float.MaxValue)
		{
			// OnStartRoad arms this at 0.8; once the position passes it, TurnCorner fires and the
			// threshold is disarmed, so it fires only once.
			if (el > checkSkill)
			{
				EventManager.InvokeEvent(EventManager.EVENTTYPE.TurnCorner);
				checkSkill = float.MaxValue;
			}
		}
		else if (ForkedLane && checkSpeed < float.MaxValue)
		{
			if (el > checkSpeed)
			{
				// EnterCurve arms this at 0.1, so move data is reset once, early on the fork.
				GameObjectSingleton<RoadPatternMgr>.Instance.SetCharacterMoveDataByRoadLevel(GamePlayData.playLevel);
				checkSpeed = float.MaxValue;
			}
		}
	}
	
	public override void OnStartRoad()
	{
		base.OnStartRoad();
		checkSpeed = float.MaxValue;
		checkSkill = 0.8f;
		forkLane = eLineType.None;
		// Paired with the removals in OnExitRoad and OnReachEnd; without them, a later OnStartRoad
		// would add the handler twice.
		PlayerController.RunCtrl.Path.PrePathCompleted += PrePathCompletion;
	}
	
	public override void OnExitRoad()
	{
		PlayerController.RunCtrl.Path.PrePathCompleted -= PrePathCompletion;
	}
	

	public override bool OnReachEnd()
	{
		PlayerController.RunCtrl.Path.PrePathCompleted -= PrePathCompletion;
		if (!ForkedLane)
		{
			// Before the fork, reaching the end of the centre path switches onto the fork and
			// returns false instead of the base result.
			EnterCurve(PlayerController.RunCtrl.CurrentLane);
			return false;
		}
		return base.OnReachEnd();
	}
	
	public override void DisableRoadInfo()
	{
		base.DisableRoadInfo();
		forkLane = eLineType.None;
		checkSpeed = float.MaxValue;
		checkSkill = float.MaxValue;
	}
	
	public override void SetRoadObjects(RoadObjects roadObjects, eLineType lineType)
	{
		if (lineType == eLineType.Left) 
		{
			leftForkData.roadObjects = roadObjects;
		}
		else if (lineType == eLineType.Right) 
		{
			rightForkData.roadObjects = roadObjects;
		}
		else 
		{
			base.SetRoadObjects(roadObjects, lineType);
		}
	}
	
	public override MapObjectSpawner GetMapObjectSpawner()
	{
		// Uses the fork's spawner once forked; before that, or for any other lane, it uses the
		// base one.
		if (forkLane == eLineType.Left) 
		{
			return leftForkData.roadObjects.spawner;
		}
		else if (forkLane == eLineType.Right) 
		{
			return rightForkData.roadObjects.spawner;
		}
		// not forked yet
		return base.GetMapObjectSpawner();
	}
	
	public override RoadInfoBase SetNextRoadPositionAndRotation(RoadPatternInfo nextRoadPatternInfo)
	{
		// last road does not check this
		if (!ForkedLane)
		{
			// Returns null until forked, so no next road is placed from the centre path.
			return null;
		}

		// This is half the sum of both chunk heights: 20 and 10 give 15, so the next pattern sits
		// 15 units to the left or right, turned by the matching rotation. Any fork lane other than
		// Left takes the right-hand branch.
		float nextWidth = (GetMapChunkHeight() + nextRoadPatternInfo.startRoadInfo.GetMapChunkHeight()) * 0.5f;
		if (forkLane == eLineType.Left) 
		{
			nextRoadPatternInfo.transform.rotation = ms_LeftRotation * cachedTransform.rotation;
			nextRoadPatternInfo.transform.position = cachedTransform.position + cachedTransform.right * -nextWidth;
		}
		else
		{
			nextRoadPatternInfo.transform.rotation = ms_RightRotation * cachedTransform.rotation;
			nextRoadPatternInfo.transform.position = cachedTransform.position + cachedTransform.right * nextWidth;
		}
		nextRoadPatternInfo.EnableRoadPattern();
		return nextRoadPatternInfo.startRoadInfo;
	}

	// return next waypoint.
	// if not forked, return null
	public RoadWaypointInfo GetNextWaypoint()
	{
		if (forkLane == eLineType.Left) 
		{
			// Requires m_RoadPrefabInfo to be a TwosideRoadPrefabInfo.
			return (m_RoadPrefabInfo as TwosideRoadPrefabInfo).roadLeftWaypointInfo;
		}
		else if (forkLane == eLineType.Right) 
		{
			return (m_RoadPrefabInfo as TwosideRoadPrefabInfo).roadRightWaypointInfo;
		}
		return null;
	}
	
	public void EnterCurve(eLineType curLine)
	{
		// Set first, because GetNextWaypoint and GetMapObjectSpawner below both read it.
		forkLane = curLine;
        checkSpeed = (0.1f);

		// setting next way points
		PlayerController.RunCtrl.Path.SetWaypoints(GetNextWaypoint(), transform, false);
		RoadPatternInfo.PrepareMapObjectSpawner(GetMapObjectSpawner());
	}

	bool PrePathCompletion(eLineType type)
	{
		bool gameOver = false;
		// Only the centre lane is handled as a crash, and every path through this block returns
		// false; left or right return true after an action event.
		if (type == eLineType.Center)
		{
			SkillBase fever = PlayerController.FindSkill(SkillType.FeverModeSkill);
			SkillBase giant = PlayerController.FindSkill(SkillType.GiantSkill);
			SkillBase dash = PlayerController.FindSkill(SkillType.StartDashSkill);
			SkillBase guard = PlayerController.FindSkill(SkillType.GuardBarrier);
			SkillBase shield = PlayerController.FindSkill(SkillType.ShieldSkill);
			SkillBase isShield = PlayerController.FindSkill(SkillType.CharShieldSkill);
			SkillBase unlim = PlayerController.FindSkill(SkillType.UnlimitiedShield);
			SkillBase bdShield = PlayerController.FindSkill(SkillType.BeginnerShield);
			// Fever, giant, guard barrier, start dash or global invincibility let the player
			// through with only a lane shift.
			if (		(null != fever &&    fever.IsSkillRunning)		||
						(null != giant &&    giant.IsSkillRunning)		||
						(null != guard &&    guard.IsSkillRunning)		||
						(null != dash &&     dash.IsSkillRunning)		||
						InGameManager.Invincible)
			{
				// just drop to the left/right lane. quite simple.
				if (PlayerController.RunCtrl.CurrentLane == eLineType.Center)
				{
					// A relative step of -1 from the centre, the same shift used in each surviving
					// branch.
					PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.SetToPos);
				}
				gameOver = false;
			}
			else if(null != shield && shield.IsSkillRunning)
			{
				// Shields are checked in this order, and only the first running one breaks,
				// followed by two seconds of invincibility.
				ShieldSkill s = shield as ShieldSkill;
				s.BreakShield(null);
				PlayerController.Skill.Invincible(2f, true);
				if (PlayerController.RunCtrl.CurrentLane == eLineType.Center)
				{
					PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.SetToPos);
				}
				gameOver = false;
			}
			else if(null != isShield && isShield.IsSkillRunning)
			{
				CharShieldSkill s = isShield as CharShieldSkill;
				s.BreakShield(null);
				PlayerController.Skill.Invincible(2f, true);
				if (PlayerController.RunCtrl.CurrentLane == eLineType.Center)
				{
					PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.SetToPos);
				}
				gameOver = false;
			}
			else if(null != unlim && unlim.IsSkillRunning)
			{
				UnlimitedShieldSkill s = unlim as UnlimitedShieldSkill;
				s.BreakShield(null);
				PlayerController.Skill.Invincible(2f, true);
				if (PlayerController.RunCtrl.CurrentLane == eLineType.Center)
				{
					PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.SetToPos);
				}
				gameOver = false;
			}
			else if(null != bdShield && bdShield.IsSkillRunning)
			{
				BeginnerShieldSkill s = bdShield as BeginnerShieldSkill;
				s.BreakShield(null);
				PlayerController.Skill.Invincible(2f, true);
				if (PlayerController.RunCtrl.CurrentLane == eLineType.Center)
				{
					PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.SetToPos);
				}
				gameOver = false;
			}
			else if (!InGameManager.Invincible)
			{
				// isReadyToDie decides from the damage_group02 amount whether the hit ends the
				// run, and the trailing flag on EnergyDamaged carries that result.
				if (InGameParameters.isReadyToDie(InGameParameters.gamepoint.damage_group02))
				{
					EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyDamaged, (float)InGameParameters.gamepoint.damage_group02, true);
					gameOver = true;
				}
				else
				{
					GameObjectSingleton<SoundManager>.Instance.Play(ContainerDataSoundString.GetSoundString(eSoundUI.ui_beginner_crash));
					CameraSelector.ShakeClash(0, 1, true);
					PlayerController.Skill.Invincible(2f, true);
					EventManager.InvokeEvent(EventManager.EVENTTYPE.EnergyDamaged, (float)InGameParameters.gamepoint.damage_group02, false);
					if (PlayerController.RunCtrl.CurrentLane == eLineType.Center)
					{
						PlayerController.RunCtrl.ChangeLaneRelative(-1, PlayerRunController.LaneChangeType.SetToPos);
					}
					gameOver = false;
				}
			}
			if (gameOver)
			{
				// lastDieType is set before the death events below are raised; without a
				// DieDirection, a CrashObstacle event is raised instead.
				TwosideRoadPrefabInfo twoSideRoadPrefabInfo = m_RoadPrefabInfo as TwosideRoadPrefabInfo;
				InGameParameters.lastDieType = VARIOUS_DEATH_ADDITIONAL_TYPE.TWOWAY_CRASH;
				if(null != twoSideRoadPrefabInfo.dieDirection)
				{
					twoSideRoadPrefabInfo.dieDirection.ShowDie();
				}
				else
				{
					EventManager.InvokeEvent(EventManager.EVENTTYPE.CrashObstacle, null);
				}
				// 캐릭터가 게임오버로 들어가는 동작 이벤트 발행
				EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousDeath,(int)(VARIOUS_DEATH_TYPE.CLASH_DIE));
			}
			return false;
		}
		
		switch (PlayerController.RunCtrl.CurrentLane)
		{
		// My speical achivement check.
		case eLineType.Left:
			EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, (int)(VARIOUS_ACTION_TYPE.TWOWAYLEFT));
			break;
		case eLineType.Right:
			EventManager.InvokeEvent(EventManager.EVENTTYPE.VariousAction, (int)(VARIOUS_ACTION_TYPE.TWOWAYRIGHT));
			break;
		}
		
		return true;
	}
	
	protected override void Deserialize(SimpleTreeFileReader reader)
	{
		// The order must match Serialize: base data first, then left objects, then right.
		base.Deserialize(reader);
		leftForkData.roadObjects = RoadObjects.Deserialize(reader, this);
		rightForkData.roadObjects = RoadObjects.Deserialize(reader, this);
	}
	
	protected override void Serialize(SimpleTreeFileWriter writer)
	{
		base.Serialize(writer);
		RoadObjects.Serialize(writer, leftForkData.roadObjects);
		RoadObjects.Serialize(writer, rightForkData.roadObjects);
	}
	

}
