/*
 * Loaded counterpart of the obstacle prefab: Deserialize restores the SideCheck byte, Spawn pushes
 * it onto the spawned object when that object is an ObstacleBase, and activation by a handler
 * starts or stops the obstacle's movement.
 */
using UnityEngine;

public class MapObjectObstaclePrefabData : MapObjectPrefabData{
	ColliderSideType m_SideCheck = ColliderSideType.FrontSide;

	public MapObjectObstaclePrefabData()
	{
	}

	public override void Spawn ()
	{
		base.Spawn ();

		// A spawned object that is not an ObstacleBase keeps its own side mask, and both handlers
		// below return quietly in that case too.
		if (null != mapObject) {
			ObstacleBase kObstacle = mapObject as ObstacleBase;
			if( null != kObstacle ){
				kObstacle.SetColliderSide (m_SideCheck);
			}
		}
	}

	public override void OnActiveByHandler() {
		if( null == mapObject ){
			return;
		}

		ObstacleBase kObstacle = mapObject as ObstacleBase;
		if( null == kObstacle ){
			return;
		}

		kObstacle.StartMove();
	}

	public override void OnDeactiveByHandler(){
		if( null == mapObject ){
			return;
		}
		
		ObstacleBase kObstacle = mapObject as ObstacleBase;

		if( null == kObstacle ){
			return;
		}
		
		// isActive comes from the base data class and is passed on as StopMove's playStopSound
		// argument.
		kObstacle.StopMove(isActive);
	}

	protected override void Deserialize(SimpleTreeFileReader reader)
	{
		base.Deserialize(reader);

		m_SideCheck = (ColliderSideType)reader.GetByte("SideCheck");
	}
}
