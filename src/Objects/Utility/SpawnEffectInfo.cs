/*
 * Serializable settings for one pooled particle effect. Spawn takes it from the FX pool, either
 * parented under spawnPosition at zero local offset or placed at spawnPosition's world position
 * and rotation, and schedules its return to the pool after playTime seconds.
 */
using UnityEngine;


[System.Serializable]
public class SpawnEffectInfo
{
    public string particleSpawnEffectName;
    public bool isParent = false;
    public Transform spawnPosition;
    public float delayTime = 0f;
    public float playTime = 0f;

    public void Spawn()
    {
        // An empty name, a missing position or a failed spawn only logs a warning and spawns
        // nothing.
        if (particleSpawnEffectName.Length == 0)
        {
            CommonDebugLog.LogWarning("spawn effect is null");
            return;
        }

        if(spawnPosition == null)
        {
            CommonDebugLog.LogWarning(particleSpawnEffectName + " spawn position is null");
            return;
        }

        Transform spawnObject;

        if(isParent)
        {
            spawnObject = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, particleSpawnEffectName, Vector3.zero, Quaternion.identity, spawnPosition);
        }
        else
        {
            spawnObject = ObjectPoolManager.SpawnObject(SpawnPoolType.FXPool, particleSpawnEffectName, spawnPosition.position, spawnPosition.rotation);
        }

        if(spawnObject == null)
        {
            CommonDebugLog.LogWarning("spawn object is null : " + particleSpawnEffectName);
            return;
        }

        if(isParent)
        {
            // Forces the local pose to zero relative to spawnPosition, whatever pose the pool call
            // left.
            spawnObject.localPosition = Vector3.zero;
            spawnObject.localRotation = Quaternion.identity;
        }

        // With playTime 0 or less this method never despawns the effect.
        if(playTime > 0)
        {
            ObjectPoolManager.Despawn(SpawnPoolType.FXPool, spawnObject, playTime);
        }
    }
}
