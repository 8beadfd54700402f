/// <summary>
/// Turns a MapObjectTypeID read from a map file into a new, empty runtime data object of the
/// matching subclass, which the caller then fills through its Deserialize. Each editor-side
/// GetTypeID override that is saved needs a case here to load. Two ids, the prefab and obstacle
/// prefab, map to their own classes while sharing obstacle code through inheritance.
/// </summary>
public static class MapObjectGenerator
{
	public static MapObjectData CreateMapObjectData(MapObjectTypeID typeID)
	{
		switch (typeID)
		{
			case MapObjectTypeID.MapObjectPrefab_ID: return new MapObjectPrefabData();
			case MapObjectTypeID.MapObjectDynamicPrefab_ID: return new MapObjectDynamicPrefabData();
			case MapObjectTypeID.MapObjectDynamicAni_ID: return new MapObjectDynamicAniData();
			case MapObjectTypeID.MapObjectAnimation_ID: return new MapObjectAnimationData();			
			case MapObjectTypeID.MapObjectMover_ID: return new MapObjectMoverData();
			case MapObjectTypeID.MapObjectFollowPath_ID: return new MapObjectFollowPathData();
			case MapObjectTypeID.MapObjectGroup_ID: return new MapObjectGroupData();
            case MapObjectTypeID.MapObjectDestructionGroup_ID: return new MapObjectDestructionGroupData();
			case MapObjectTypeID.MapObjectTriggerPrefab_ID: return new MapObjectTriggerPrefabData();
            case MapObjectTypeID.MapObjectSpawnTrigger_ID: return new MapObjectSpawnTriggerData();
            case MapObjectTypeID.MapObjectMultiplierPrefab_ID: return new MapObjectMultiplierPrefabData();
            case MapObjectTypeID.MapObjectRandomItemPos_ID: return new MapObjectRandomItemPosData();
			case MapObjectTypeID.MapObjectObstaclePrefab_ID: return new MapObjectObstaclePrefabData();
            case MapObjectTypeID.MapObjectTutorialTriggerPrefab_ID: return new MapObjectTutorialTriggerPrefabData();
            case MapObjectTypeID.MapObjectTwoWaySplitTriggerPrefab_ID: return new MapObjectTwoWaySplitTriggerPrefabData();
			case MapObjectTypeID.MapObjectIngameMissionPos_ID: return new MapObjectIngameMissionPosData();
            case MapObjectTypeID.MapObjectConditionTriggerPrefab_ID: return new MapObjectConditionTriggerPrefabData();
            case MapObjectTypeID.MapObjectSallyItemPos_ID: return new MapObjectSallyItemPosData();
            case MapObjectTypeID.MapObjectEventPos_ID: return new MapObjectEventPosData();
			// Ids without a case, including MapObjectFile_ID from the base GetTypeID, log an error
			// and yield null.
			default: CommonDebugLog.LogError("Bad MapObjectTypeID : " + typeID.ToString()); return null;
		}
	}
}
