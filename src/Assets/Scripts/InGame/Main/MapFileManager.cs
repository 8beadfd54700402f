using UnityEngine;
using System.Collections.Generic;

// Loads the stage's map file (06_Data/map_NNN, tutorial_NNN or stage/...; XML or binary simple tree) when the in-game scene starts.
// Order of the nodes under the root "MapFile":
//   Prefabs            the pool prefabs: <Prefab id= pool= path= preload= />; id >= 0 enters PrefabInfo.PrefabIdMap
//   LevelInfo          MapFileLevelInfo (road level count, speed index of each level)
//   BossInfo           MapFileBossInfo (boss prefab path, empty: no boss)
//   BossAttack         BossAttackPattern, present only when BossInfo names a boss
//   RoadPatternManager RoadPatternMgr (road patterns with their roads and map objects)
public class MapFileManager : GameObjectSingleton<MapFileManager>
{
	private MapFileLevelInfo levelInfo = new MapFileLevelInfo();
	private MapFileBossInfo bossInfo = new MapFileBossInfo();
	private BossAttackPattern attackPattern = new BossAttackPattern();

	public static MapFileLevelInfo LevelInfo
	{
		get { return _inst.levelInfo; }
	}

	public static MapFileBossInfo BossInfo
	{
		get { return _inst.bossInfo; }
	}

	public static BossAttackPattern AttackPattern
	{
		get { return _inst.attackPattern; }
	}

	// Reads the map file step by step; each value is the progress (0..1) after a step.
	public static IEnumerable<float> LoadStage(string path)
	{
		SimpleTreeFileReader reader = SimpleTreeFileReader.CreateFromResource(path);
		reader.OpenNode("MapFile");

		DeserializePrefabs(reader);
		yield return 0.4f;

		_inst.levelInfo = new MapFileLevelInfo();
		_inst.levelInfo.Deserialize(reader);

		_inst.bossInfo = new MapFileBossInfo();
		_inst.bossInfo.Deserialize(reader);

		_inst.attackPattern = new BossAttackPattern();
		if (_inst.bossInfo.prefab != null)
		{
			_inst.attackPattern.Deserialize(reader);
		}
		yield return 0.5f;

		GameObjectSingleton<RoadPatternMgr>.Instance.Deserialize(reader);

		reader.CloseNode();
		reader.Close();
		yield return 1.0f;
	}

	// Registers the prefabs in their pools and fills the id -> prefab name map of the map objects.
	static void DeserializePrefabs(SimpleTreeFileReader reader)
	{
		PrefabInfo.PrefabIdMap = new Dictionary<int, string>();

		reader.OpenNode("Prefabs");
		int count = reader.GetChildCount();
		for (int i = 0; i < count; ++i)
		{
			reader.OpenNode("Prefab");

			int id = reader.GetIntAttr("id");
			SpawnPoolType poolType = (SpawnPoolType)reader.GetByteAttr("pool");
			string prefabPath = reader.GetStringAttr("path");
			int preload = reader.GetIntAttr("preload");

			GameObject prefab = AssetBundleManager.ResourcesLoad(prefabPath) as GameObject;
			if (prefab == null)
			{
				CommonDebugLog.LogError("MapFileManager : no prefab " + prefabPath);
			}
			else
			{
				ObjectPoolManager.AddPrefab(poolType.ToString(), prefab, preload);
				if (id >= 0)
				{
					PrefabInfo.PrefabIdMap[id] = prefab.name;
				}
			}

			reader.CloseNode();
		}
		reader.CloseNode();
	}
}
