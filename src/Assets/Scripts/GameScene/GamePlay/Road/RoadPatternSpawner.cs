/*
 * Keeps a queue of road segments ahead of the runner and a queue of passed ones behind it. The
 * front queue is extended by alternating pattern and connect roads, and a pattern goes back to
 * RoadPatternMgr only once no queued segment still refers to it. Play starts a run and Stop tears
 * everything down. Each frame, Update places any front entries that still lack a road and trims
 * the back queue to backRoadCount. When the player's path completes, OnPathCompleted moves the
 * head to the back queue and hands the next road to the path. despawnRoads gates all trimming.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class RoadPatternSpawner : GameObjectSingleton<RoadPatternSpawner>
{
	/// <summary>
	/// Pairs a road segment with the pattern that owns it; road may be null when the pattern is
	/// known but not yet placed. Being a struct, an edited copy must be written back into its list,
	/// as LazySpawnFrontRoads and OnPathCompleted do.
	/// </summary>
	public struct SPAWNROAD
	{
		public RoadInfoBase road;
		public RoadPatternInfo pattern;

		public SPAWNROAD(RoadPatternInfo pattern, RoadInfoBase road)
		{
			this.pattern = pattern;
			this.road = road;
		}

		public SPAWNROAD(RoadPatternInfo pattern)
		{
			this.pattern = pattern;
			road = pattern.startRoadInfo;
		}
	}

	/// <summary>
	/// frontRoads[0] is the road the player is on and later entries are upcoming; backRoads holds
	/// passed roads, oldest first.
	/// </summary>
	List<SPAWNROAD> frontRoads = null;
	List<SPAWNROAD> backRoads = null;
	bool despawnRoads = true;

	public int frontRoadCount { get; set; }
	public int backRoadCount { get; set; }

	protected override void Awake()
	{
		base.Awake();
		frontRoads = new List<SPAWNROAD>();
		backRoads = new List<SPAWNROAD>();
		despawnRoads = true;
	}

	IEnumerator Start()
	{
		while (!EventManager.Loaded)
			yield return null;

		EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, OnGameOver);
		EventManager.RegisterListener(EventManager.EVENTTYPE.GameRebirth, OnGameRebirth);
	}

	void Update()
	{
		LazySpawnFrontRoads();
		DespawnBackRoads(backRoadCount);
	}

	/// <summary>
	/// The list indexer throws if frontRoads is empty, so this is only valid while a pattern is
	/// playing.
	/// </summary>
	public static RoadInfoBase CurRoad { get { return GameObjectSingleton<RoadPatternSpawner>._inst.frontRoads[0].road; } }
	public static RoadInfoBase NextRoad { get { return GameObjectSingleton<RoadPatternSpawner>._inst.frontRoads.Count > 1 ? GameObjectSingleton<RoadPatternSpawner>._inst.frontRoads[1].road : null; } }
	/// <summary>
	/// Returns a copy of struct values, so callers can keep it as a snapshot and pass it back to
	/// Play(roads, startPos).
	/// </summary>
	public static List<SPAWNROAD> Roads { get { return new List<SPAWNROAD>(GameObjectSingleton<RoadPatternSpawner>._inst.frontRoads); } }
	
	public static int FrontRoadCount
	{
		get { return GameObjectSingleton<RoadPatternSpawner>._inst.frontRoadCount; }
		set { GameObjectSingleton<RoadPatternSpawner>._inst.frontRoadCount = value; }
	}
	public static int BackRoadCount
	{
		get { return GameObjectSingleton<RoadPatternSpawner>._inst.backRoadCount; }
		set { GameObjectSingleton<RoadPatternSpawner>._inst.backRoadCount = value; }
	}

	public static void Play(RoadPatternType type = RoadPatternType.PatternRoad)
	{
		GameObjectSingleton<RoadPatternSpawner>._inst.PlayPattern(new SPAWNROAD(GameObjectSingleton<RoadPatternMgr>.Instance.GetRoad(type)));
	}

	public static void Play(eSpecialStageRoadType type)
	{
		GameObjectSingleton<RoadPatternSpawner>._inst.PlayPattern(new SPAWNROAD(GameObjectSingleton<RoadPatternMgr>.Instance.GetSpecialRoad(type)));
	}

	public static void Play(List<SPAWNROAD> roads, float startPos)
	{
		// The first saved entry gets a freshly spawned copy of its pattern but keeps its saved
		// road. It is played at startPos with minDist 30 and skipPassed, without auto-spawning,
		// and the remaining entries are re-added in order.
		SPAWNROAD ri = new SPAWNROAD(GameObjectSingleton<RoadPatternMgr>.Instance.SpawnPattern(roads[0].pattern), roads[0].road);
		GameObjectSingleton<RoadPatternSpawner>._inst.PlayPattern(ri, false, startPos, 30.0f, true);

		for(int i = 1; i < roads.Count; ++i)
			GameObjectSingleton<RoadPatternSpawner>._inst.RestoreFrontRoad(roads[i]);
	}

	public static void Stop()
	{
		PlayerController.RunCtrl.Path.Stop();

		// Forcing despawnRoads true lets DespawnBackRoads(0) run even after game over, releasing
		// every segment; trimming then stays off until the next PlayPattern.
		GameObjectSingleton<RoadPatternSpawner>._inst.backRoads.AddRange(GameObjectSingleton<RoadPatternSpawner>._inst.frontRoads);
		GameObjectSingleton<RoadPatternSpawner>._inst.frontRoads.Clear();
		GameObjectSingleton<RoadPatternSpawner>._inst.despawnRoads = true;
		GameObjectSingleton<RoadPatternSpawner>._inst.DespawnBackRoads(0);
		GameObjectSingleton<RoadPatternSpawner>._inst.backRoads.Clear();

		GameObjectSingleton<RoadPatternSpawner>._inst.despawnRoads = false;
	}

	void PlayPattern(SPAWNROAD sp, bool spawnNextRoads = true, float startPos = 0.01f, float minDist = 0.0f, bool skipPassed = false)
	{
		if(frontRoads.Count > 0)
		{
			CommonDebugLog.LogError("Cannot start road pattern, already pattern spawned");
			return;
		}

		// With both counts at 1, SpawnFrontRoads keeps two front entries (current plus one ahead)
		// and one passed road is retained.
		frontRoadCount = 1;
		backRoadCount = 1;

		sp.pattern.EnableRoadPattern();
		sp.pattern.StartRoadPatternInfo(true);

		sp.road.EnableRoadInfo();

		frontRoads.Add(sp);
		sp.road.OnStartRoad();

		if(sp.pattern.roadPatternType != RoadPatternType.SpecialRoad)
		{
			GameObjectSingleton<RoadPatternMgr>.Instance.SetCharacterMoveDataByRoadLevel(GamePlayData.playLevel);
		}

		if(spawnNextRoads)
			SpawnFrontRoads(frontRoadCount);

		PlayerController.RunCtrl.Path.OnPathCompleted = OnPathCompleted;
		PlayerController.RunCtrl.Path.SetRoad(sp.road, true);
		PlayerController.RunCtrl.Path.seekTweenePosition(startPos);

		// 캐릭터 세팅
		PlayerController.SetCharType(InGameParameters.Runner.itemId);

		EventManager.InvokeEvent(EventManager.EVENTTYPE.PlayerRunEffectClear);

		CameraSelector.UpdateCameraPos(0f);

		PlayerController.obstacleMatchFlag = true;

		MapObjSpawnerMgr ms = RoadPatternInfo.spawnerMgr;
		ms.spawnLock = true;
		ms.StartSpawn(minDist, true);
		ms.PlayNextSpawner();
		ms.StartSpawn(minDist, false); // random item cannot be spawned before the road is playing
		ms.spawnLock = false;

		despawnRoads = true;
	}

	void RestoreFrontRoad(SPAWNROAD sp)
	{
		// The saved entry is compared with the last front entry; if they share a pattern object it
		// is appended unchanged. Otherwise a new pattern is spawned and placed after that last
		// road.
		SPAWNROAD curRoad = frontRoads[frontRoads.Count - 1];
		if(ReferenceEquals(curRoad.pattern, sp.pattern))
		{
			curRoad = sp;
		}
		else
		{
			curRoad.pattern = GameObjectSingleton<RoadPatternMgr>.Instance.SpawnPattern(sp.pattern);

			if(curRoad.pattern == null)
			{
				CommonDebugLog.LogError("Cannot add saved road");
				return;
			}

			curRoad.road.SetNextRoadPositionAndRotation(curRoad.pattern);
			curRoad.road = sp.road;
		}

		if(curRoad.road != null)
			curRoad.road.EnableRoadInfo();
		frontRoads.Add(curRoad);
	}

	void SpawnFrontRoads(int count)
	{
		//count what you want, add one for safe
		if(frontRoads.Count == 0)
		{
			CommonDebugLog.LogError("Cannot spawn front roads, no current road");
			return;
		}

		// The extra one is the safety margin: with frontRoadCount 1 the loop fills until two
		// entries exist.
		count++;
		SPAWNROAD curRoad = frontRoads[frontRoads.Count - 1];

		while(frontRoads.Count < count)
		{
			if(curRoad.road == null)
				break;

			if(curRoad.road.nextRoadInfo != null)
			{
				curRoad.road = curRoad.road.nextRoadInfo;
			}
			else
			{
				// Any type other than PatternRoad, including SpecialRoad, is followed by a
				// PatternRoad.
				RoadPatternType nextRoadType = ((curRoad.pattern.roadPatternType == RoadPatternType.PatternRoad) ? RoadPatternType.ConnectRoad : RoadPatternType.PatternRoad);
				curRoad.pattern = GameObjectSingleton<RoadPatternMgr>.Instance.GetRoad(nextRoadType);

				if(curRoad.pattern == null)
				{
					CommonDebugLog.LogError("Cannot load next road pattern");
					break;
				}

				// A null placement is still appended; LazySpawnFrontRoads retries it on later
				// frames, and the loop stops at the next pass.
				curRoad.road = curRoad.road.SetNextRoadPositionAndRotation(curRoad.pattern);
			}

			if(curRoad.road != null)
				curRoad.road.EnableRoadInfo();

			frontRoads.Add(curRoad);
		}
	}

	void LazySpawnFrontRoads()
	{
		if(frontRoads.Count == 0)
			return;

		SPAWNROAD curSpawnRoad = frontRoads[0];

		for(int i = 1; i < frontRoads.Count; ++i)
		{
			SPAWNROAD nextSpawnRoad = frontRoads[i];
			// Each null road is placed after the preceding entry's road. On failure the loop
			// breaks so later entries wait for the next frame instead of being placed out of
			// order.
			if(nextSpawnRoad.road == null)
			{
				nextSpawnRoad.road = curSpawnRoad.road.SetNextRoadPositionAndRotation(nextSpawnRoad.pattern);
				if(nextSpawnRoad.road == null)
					break;

				nextSpawnRoad.road.EnableRoadInfo();
				frontRoads[i] = nextSpawnRoad;
			}
			curSpawnRoad = nextSpawnRoad;
		}
	}

	void DespawnBackRoads(int count)
	{
		if(despawnRoads == false)
			return;

		// Removes oldest first until count entries remain. A pattern spanning several segments is
		// recycled only after its last queued segment leaves both lists.
		while(backRoads.Count > count)
		{
			SPAWNROAD ri = backRoads[0];
			backRoads.RemoveAt(0);

			if(ri.road != null)
				ri.road.DisableRoadInfo();

			if((frontRoads.Exists(a => ReferenceEquals(a.pattern, ri.pattern)) == false) && (backRoads.Exists(a => ReferenceEquals(a.pattern, ri.pattern)) == false))
			{
				ri.pattern.CleanupInformation();
				GameObjectSingleton<RoadPatternMgr>.Instance.Add(ri.pattern);
			}
		}
	}

	void OnPathCompleted()
	{
		SPAWNROAD curRoad = frontRoads[0];
		// False keeps the player on the current road and leaves both queues untouched.
		if(curRoad.road.OnReachEnd() == false)
			return;

		frontRoads.RemoveAt(0);
		backRoads.Add(curRoad);

		SpawnFrontRoads(frontRoadCount);
		if(frontRoads.Count == 0)
		{
			CommonDebugLog.LogError("There is no front road");
			PlayerController.RunCtrl.Path.Pause();
			return;
		}

		SPAWNROAD nextRoad = frontRoads[0];
		// The pattern is restarted only when crossing into a different pattern object, not between
		// segments of the same one.
		if(!ReferenceEquals(nextRoad.pattern, curRoad.pattern))
		{
			nextRoad.pattern.StartRoadPatternInfo(false);
		}

		// An entry still unplaced falls back to its pattern's start road.
		if(nextRoad.road == null)
		{
			nextRoad.road = nextRoad.pattern.startRoadInfo;
			nextRoad.road.EnableRoadInfo();

			frontRoads[0] = nextRoad;
		}

		PlayerController.RunCtrl.Path.SetRoad(nextRoad.road, false);
		nextRoad.road.OnStartRoad();

		DespawnBackRoads(backRoadCount);
	}

	void OnGameOver(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		// Passed roads are kept while the game is over; OnGameRebirth resumes trimming.
		despawnRoads = false;
	}

	void OnGameRebirth(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		despawnRoads = true;
	}

	public static void SetReplaceWay(bool setNextRoad)
	{
		CurRoad.SetReplaceWay(true);

		// NextRoad is null when only the current road is queued.
		if(setNextRoad && NextRoad != null)
			NextRoad.SetReplaceWay(true);
	}
}
