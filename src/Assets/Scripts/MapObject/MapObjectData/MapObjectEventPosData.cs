/*
 * Spawn point for a competition-event item. Spawn places a pooled item only when all of these
 * hold: the current event has the EVENTPOS category, a random roll passes the event's rate, the
 * item has a prefab name, and no event item is already out. The last check uses a static flag
 * shared by every instance. The spawned item gets this object as its parentController.
 * CheckSighOutOfCamera despawns it once it has passed the camera and gone past the squared limit.
 * Despawn returns it to the pool and clears the shared flag.
 */
using UnityEngine;

public class MapObjectEventPosData : MapObjectData
{
    private int             m_EventCategory;
    protected Transform     m_ItemInstance;
    //========================================
    private static bool		isItemDropState     = false;
    //========================================
    //======================================================================
    private bool CheckItemSpawnRate(LRCompetitionEvent competitionEvent)
    {
        // The rate is in hundredths of a percent: the roll is 0 to 9999, so rate 2500 spawns about
        // 25% of the time, and 10000 or more always spawns.
        if (UnityEngine.Random.Range(0, 10000) < competitionEvent.detail.rate)
        {
            return true;
        }

        return false;
    }
    //======================================================================
    //publicfunction
    public override bool CheckSighOutOfCamera()
    {
        // With no item out there is nothing to keep, so the position reports itself out of sight.
        if (null == m_ItemInstance)
        {
            return true;
        }

        if (true == despawnFromCam && null == m_ItemInstance)
        {
            return true;
        }

        float distSqrt = GetDistFromCamera();
        float sqrt = REMOVE_PREFAB_DIST_FROM_CAM;
        // Removal is considered only after the camera has passed. For example, a squared distance
        // of 30 triggers removal without the magnet skill but not with it, since the limit becomes
        // 225.
        if (true == passCamera)
        {
            if(true == InGameParameters.FindAndCheckSkill(SkillType.MagnetSkill))
            {
                sqrt = REMOVE_PREFAB_DIST_FROM_CAM_WITH_MAGNET;
            }

            if (sqrt < distSqrt)
            {
                despawnFromCam = true;
                Despawn();
                return true;
            }
        }

        return false;
    }

    public override void Spawn()
    {
        // The static flag allows one event item at a time across all event positions.
        if (true == isItemDropState)
        {
            return;
        }

        if (null == InGameParameters.CompetitionEvent)
        {
            return;
        }

        if (CompetitionEventCategory.EVENTPOS != InGameParameters.CompetitionEvent.category)
        {
            return;
        }

        if (false == CheckItemSpawnRate(InGameParameters.CompetitionEvent))
        {
            return;
        }

        string prefabName = GameInfoDB.GetEventPosPrefabName(InGameParameters.CompetitionEvent.detail.itemId);
        if (prefabName == string.Empty)
        {
            return;
        }

        // Base spawn runs only after every check passes, so isActive stays false when nothing is
        // placed.
        base.Spawn();

        m_ItemInstance = ObjectPoolManager.SpawnObject(
                            SpawnPoolType.IngameItemPool,
                            prefabName,
                            worldPosition,
                            worldRotation,
                            null
                            );

        if (null != m_ItemInstance)
        {
            var mapObj = m_ItemInstance.GetComponent<MapObjectBase>();
            if (null != mapObj)
            {
                mapObj.parentController = this;
            }
            // The shared flag is set only when the pool actually produced an instance.
            isItemDropState = true;
        }
        else if (Debug.isDebugBuild)
        {
            CommonDebugLog.LogError("Event Item Can't Spawn. Check ObjectPool limit checkbutton");
        }
    }

    public override void Despawn()
    {
        base.Despawn();

        if (null == m_ItemInstance)
        {
            return;
        }

        ObjectPoolManager.Despawn(SpawnPoolType.IngameItemPool, m_ItemInstance);
        // Clearing the shared flag lets any event position spawn the next item.
        isItemDropState = false;
        m_ItemInstance = null;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        m_EventCategory = reader.GetInt("EventCategory");
    }

    /// <summary>
    /// Never destroyable, whatever NoCrashFlag says.
    /// </summary>
    public override bool isCanDestroy()
    {
        return false;
    }
}
