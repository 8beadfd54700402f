/*
 * On a contact the base accepts, reads the settings of its parent prefab data and broadcasts them
 * in one GameConditionChange event.
 */
using UnityEngine;

public class ConditionTrigger : MapObjectBase
{
	public override SpawnPoolType GetSpawnPoolType()
	{
		return SpawnPoolType.IngameItemPool;
	}

	protected override bool ProcessTriggerEnter(Collider collider)
	{
		if(base.ProcessTriggerEnter(collider))
		{
			// The cast gives null if m_ParentController is another type; payload order is
			// energy-reduce stop, condition type and value as ints, camera rotate lock, mission
			// start.
			MapObjectConditionTriggerPrefabData parentInfo = m_ParentController as MapObjectConditionTriggerPrefabData;
			EventManager.InvokeEvent(EventManager.EVENTTYPE.GameConditionChange, new EventParam[]{
				parentInfo.EnergyReduceStop, 
				(int)parentInfo.ConditionType,
				(int)parentInfo.ConditionValue,
				parentInfo.CameraRotateLock,
				parentInfo.StageMissionRunStart
			});
			
			return true;
		}
		return false;
	}
}
