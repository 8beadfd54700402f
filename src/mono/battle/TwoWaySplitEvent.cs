/*
 * Split trigger: when the base class accepts a collider, it copies the parent prefab data's split
 * type onto the player's run controller.
 */
using UnityEngine;

public class TwoWaySplitEvent : MapObjectBase
{

    /**
     * public member methods
     */
    public override SpawnPoolType GetSpawnPoolType()
    {
        return SpawnPoolType.IngameItemPool;
    }

    protected override bool ProcessTriggerEnter(Collider kCollider)
    {
		if (base.ProcessTriggerEnter(kCollider))
		{
			MapObjectTwoWaySplitTriggerPrefabData split = m_ParentController as MapObjectTwoWaySplitTriggerPrefabData;

            PlayerController.RunCtrl.TwoWaySplitType = split.twoWaySplitType;
            // Returns true only when the base class accepted the collider.
            return true;
        }
        return false;
    }

}
