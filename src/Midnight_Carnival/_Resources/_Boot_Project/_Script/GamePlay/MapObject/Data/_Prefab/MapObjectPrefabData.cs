/*========================================================
* LumberingRush
* $Id: $
* Created Date: 5/29/2014 10:43:45 AM
*=======================================================*/
using UnityEngine;

/// <summary>
/// Map object data that appears in the scene as a pooled prefab instance. While spawned, that
/// instance mirrors this data's world transform.
/// </summary>
public class MapObjectPrefabData : MapObjectData
{
    public PrefabInfo prefabInfo { get; set; }

    public Transform instance { get; protected set; }

    public MapObjectBase mapObject { get; set; }

    public MapObjectPrefabData()
    {
    }

    public override void SetWorldRotation(Quaternion rot)
    {
        base.SetWorldRotation( rot);

        // Before Spawn, or after Despawn, only the stored rotation changes.
        if (null != instance)
            instance.rotation = worldRotation;
    }

    public override void SetWorldPosition(Vector3 newPos)
    {
        base.SetWorldPosition(newPos);

        if (null != instance)
            instance.position = worldPosition;
    }

    public override void SetWorldTransform(Quaternion rot, Vector3 pos)
    {
        base.SetWorldTransform(rot, pos);

        if (null != instance)
        {
            instance.rotation = worldRotation;
            instance.position = worldPosition;
        }
    }

    public override void Spawn()
    {
        // A missing or empty prefab name spawns nothing, and instance stays null. Update then
        // returns false.
        if (this.prefabInfo == null || this.prefabInfo.name.Length == 0)
            return;

        string prefabName = this.prefabInfo.name;

        this.instance = ObjectPoolManager.SpawnObject(this.prefabInfo.poolType, prefabName, this.worldPosition, this.worldRotation);
        if (null != instance)
        {
            this.mapObject = instance.GetComponent<MapObjectBase>();

            if (null != this.mapObject)
            {
                // This back-link lets the pooled component reach its controlling data. It is set
                // only when the prefab carries a MapObjectBase.
                this.mapObject.parentController = this;
            }
        }
    }

    public override void Despawn()
    {
        base.Despawn();

        if (null != this.mapObject)
        {
            mapObject.Despawn(0f);
            // The object goes back to the pool type the component reports and is despawned
            // immediately (delay 0).
            ObjectPoolManager.Despawn(mapObject.GetSpawnPoolType(), mapObject.cachedTransform,0f);
            mapObject = null;
        }

        instance = null;
    }

    public override bool Update(float deltaTime)
    {
        if (null == instance)
            return false;

        return true;
    }

    public override bool CheckSighOutOfCamera()
    {
        // A true result lets MapObjSpawnerMgr drop this entry. An object first goes out of sight
        // only after the camera has passed it and it is more than 25 units away; it is then
        // despawned and flagged.
        if (despawnFromCam && null == this.instance)
            return true;

        float dist = GetDistFromCamera();

        if (this.passCamera && dist > 25.0f)
        {
            despawnFromCam = true;
            Despawn();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the squared distance on the xz plane, using the live component position. For
    /// example, dx 3 and dz 4 give 25, not 5, so despawnAroundObject's default of 900 means 30
    /// units.
    /// </summary>
    public override float GetDistFromPlayerToTarget()
    {
        if (this.mapObject == null)
            return float.MaxValue;

        Transform player = PlayerController.BaseTransform;
        Vector3 playerPos = player.position;

        // x, z 값만 사용해 xz 평면상의 거리를 구한다.
        Vector2 dist = new Vector2(this.mapObject.transform.position.x - playerPos.x, this.mapObject.transform.position.z - playerPos.z);

        float ret = dist.x * dist.x + dist.y * dist.y;

        return ret;
    }

    public override bool isCanDestroy()
    {
        if (this.mapObject == null)
            return false;

        // NoCrashFlag overrides the layer and NPC checks, so such objects survive area despawns.
        if (this.NoCrashFlag)
            return false;

        // Only the Obstacle or Ground layer, or an NPC obstacle, can be destroyed; anything else
        // returns false.
        if (this.mapObject.gameObject.layer == LayerMask.NameToLayer("Obstacle"))
            return true;
        if (this.mapObject.gameObject.layer == LayerMask.NameToLayer("Ground"))
            return true;

        ObstacleBase obstacle = this.mapObject as ObstacleBase;

        if (obstacle != null && obstacle.obstacleType == ObstacleBase.ObstacleType.NPC)
            return true;

        return false;
    }

    public override void OnActiveByHandler()
    {
        if (null == this.mapObject)
            return;
        ObstacleBase obstacle = this.mapObject as ObstacleBase;
        if (obstacle == null)
            return;

        obstacle.StartMove();
    }

    public override void OnDeactiveByHandler()
    {
        if (null == this.mapObject)
            return;
        ObstacleBase obstacle = this.mapObject as ObstacleBase;
        if (obstacle == null)
            return;

        // The current isActive state is handed to StopMove.
        obstacle.StopMove(this.isActive);
    }

    public MapObjectBase getMapObjectBase()
    {
        return this.mapObject;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);

        // A fresh PrefabInfo is read after the base fields, the same order
        // MapObjectPrefab.Serialize writes them.
        this.prefabInfo = new PrefabInfo();
        this.prefabInfo.Deserialize(reader);
    }
}
