

/*
 * Keeps three pools of road pieces, one each for pattern roads, connecting curves and special
 * stage roads, and sends each spawn or return to the pool that matches the piece's
 * RoadPatternType. Deserialize fills the pools from a tree file by reading each pattern and
 * passing it to Add. Serialize writes back every RoadPatternInfo under this object, inactive ones
 * included. Asking for a connecting road also advances or loops the play level.
 */
using UnityEngine;

public class RoadPatternMgr : GameObjectSingleton<RoadPatternMgr>
{
	/// <summary>
	/// Backing flag for spawnBossRoad; while it is true, connecting roads stop changing the play
	/// level.
	/// </summary>
	bool _spawnBossRoad = false;
	public static bool spawnBossRoad
	{
		get {
			return GameObjectSingleton<RoadPatternMgr>._inst._spawnBossRoad;
		}
		set {
			GameObjectSingleton<RoadPatternMgr>._inst._spawnBossRoad = value;
		}
	}
	public float roadWidth = 1.5f;

	RoadPatternInfos roadPatterns = new RoadPatternInfos();
	RoadPatternInfos curvePatterns = new RoadPatternInfos();
	RoadPatternInfos specialPatterns = new RoadPatternInfos();

	protected override void OnDestroy()
	{
		RoadPatternInfo.spawnerMgr.Clear();
		Cleanup();
		base.OnDestroy();
	}

	public void Cleanup()
	{
		roadPatterns.Destroy();
		curvePatterns.Destroy();
		specialPatterns.Destroy();
	}

	public RoadPatternInfo GetRoad(RoadPatternType type)
	{
		if(type == RoadPatternType.PatternRoad)
			return roadPatterns.SpawnRandom(GamePlayData.playLevel);
		else
			return GetConnectRoad(GamePlayData.playLevel);
	}

	public RoadPatternInfo GetSpecialRoad(eSpecialStageRoadType type)
	{
		return specialPatterns.Spawn((int)type);
	}

	public RoadPatternInfo SpawnPattern(RoadPatternInfo patternInfo)
	{
		switch(patternInfo.roadPatternType)
		{
			case RoadPatternType.SpecialRoad:
				return specialPatterns.Spawn(patternInfo);
			case RoadPatternType.ConnectRoad:
				return curvePatterns.Spawn(patternInfo);
			case RoadPatternType.PatternRoad:
			default:
				return roadPatterns.Spawn(patternInfo);
		}
	}

	/// <summary>
	/// Returns a piece to its pool through Despawn, so patterns read in Deserialize start out idle
	/// in their pools.
	/// </summary>
	public void Add(RoadPatternInfo patternInfo)
	{
		switch(patternInfo.roadPatternType)
		{
			case RoadPatternType.SpecialRoad:
				specialPatterns.Despawn(patternInfo);
				break;
			case RoadPatternType.ConnectRoad:
				curvePatterns.Despawn(patternInfo);
				break;
			case RoadPatternType.PatternRoad:
			default:
				roadPatterns.Despawn(patternInfo);
				break;
		}
	}

	RoadPatternInfo GetConnectRoad(int iLevel)
	{
		RoadPatternInfo cpi = curvePatterns.SpawnRandom(GamePlayData.playLevel);
		// With levelCount 5, level 3 calls PlayLevelUP, level 4 calls PlayLoopPrevLevel instead,
		// and level 5 or above changes nothing.
		if (!spawnBossRoad && GamePlayData.playLevel < MapFileManager.LevelInfo.levelCount)
		{
			if (GamePlayData.playLevel + 1 == MapFileManager.LevelInfo.levelCount)
			{
				GamePlayData.PlayLoopPrevLevel();
			}
			else
			{
				GamePlayData.PlayLevelUP();
			}
		}
		return cpi;
	}

	public void SetCharacterMoveDataByRoadLevel(int roadLevel)
	{
		// The road level indexes levelSpeed directly, so it must lie inside that array.
		int nMoveSpeedIndex = MapFileManager.LevelInfo.levelSpeed[roadLevel];
		// A speed index of -1 marks a level that keeps the current move data, so no event is sent.
		if(nMoveSpeedIndex != -1)
		{
			EventManager.InvokeEvent(EventManager.EVENTTYPE.ChangeCharacterMoveData, 
				new EventParam(LineRushValues.GetMoveData(nMoveSpeedIndex)) //move data
				,(EventParam)nMoveSpeedIndex
				,(EventParam)0.5f //accel ratio
				,(EventParam)true
				,(EventParam)roadLevel
				);
		}
	}

	public void Deserialize(SimpleTreeFileReader reader)
	{
		// Each OpenNode or CreateNode here is paired with a CloseNode, so the reader and writer
		// both end at the level where they started.
		reader.OpenNode("RoadPatternManager");

		// 도로의 전체 넓이
		roadWidth = reader.GetFloatAttr("RoadWidth");
		PathController.RoadWidth = roadWidth;

		reader.OpenNode("RoadPatterns");
		// GetChildCount is read again on every pass, and each pattern that is read goes to its
		// pool through Add.
		for(int i = 0; i < reader.GetChildCount(); ++i)
			Add( RoadPatternInfo.Deserialize(reader, this) );
		reader.CloseNode();

		reader.CloseNode();
	}

	public void Serialize(SimpleTreeFileWriter writer)
	{
		writer.CreateNode("RoadPatternManager");

		writer.AddFloatAttr("RoadWidth", roadWidth);

		writer.CreateNode("RoadPatterns");
		foreach(RoadPatternInfo roadPatternInfo in this.GetComponentsInChildren<RoadPatternInfo>(true))
			RoadPatternInfo.Serialize(writer, roadPatternInfo);
		writer.CloseNode();

		writer.CloseNode();
	}

}
