/*
 * Keeps a name-keyed registry of SimpleSpawnPool instances on the shared _inst object and passes
 * spawn, despawn, enumeration and callback registration to them through static methods. Pools are
 * created only in AddPrefab, which makes a pool under _inst's transform the first time a name is
 * used and then adds prefabs to it. Registering a delegate with a null pool name reaches only the
 * pools that exist at that moment, so a pool added later gets none of those callbacks. DestroyAll
 * destroys every pool object and empties the registry, so AddPrefab must run again before any
 * spawning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SimplePoolManager : GameObjectSingleton<SimplePoolManager>
{
    /// <summary>
    /// Maps a pool name to its pool; dictionary keys are unique, so each name has at most one pool.
    /// </summary>
    private Dictionary<string, SimpleSpawnPool> spawnPools = new Dictionary<string, SimpleSpawnPool>();
    public delegate void SpawnObjectDelegate(string poolName, Transform xform);

    /// <summary>
    /// A null poolName attaches p_fn to every registered pool. A name that is not in the dictionary
    /// makes the indexer throw KeyNotFoundException.
    /// </summary>
    public static void RegisterSpawnDelegate(SpawnObjectDelegate p_fn, string poolName = null)
    {
        if (null == poolName)
        {
            foreach (KeyValuePair<string, SimpleSpawnPool> p in _inst.spawnPools)
                p.Value.OnSpawnObject += p_fn;
        }
        else
        {
            _inst.spawnPools[poolName].OnSpawnObject += p_fn;
        }
    }

    /// <summary>
    /// Mirrors RegisterSpawnDelegate. Removing a delegate that was never added leaves the event
    /// unchanged.
    /// </summary>
    public static void UnregisterSpawnDelegate(SpawnObjectDelegate p_fn, string poolName = null)
    {
        if (null == poolName)
        {
            foreach (KeyValuePair<string, SimpleSpawnPool> p in _inst.spawnPools)
                p.Value.OnSpawnObject -= p_fn;
        }
        else
        {
            _inst.spawnPools[poolName].OnSpawnObject -= p_fn;
        }
    }

    public static void RegisterDespawnDelegate(SpawnObjectDelegate p_fn, string poolName = null)
    {
        if (null == poolName)
        {
            foreach (KeyValuePair<string, SimpleSpawnPool> p in _inst.spawnPools)
                p.Value.OnDespawnObject += p_fn;
        }
        else
        {
            _inst.spawnPools[poolName].OnDespawnObject += p_fn;
        }
    }

    public static void UnregisterDespawnDelegate(SpawnObjectDelegate p_fn, string poolName = null)
    {
        if (null == poolName)
        {
            foreach (KeyValuePair<string, SimpleSpawnPool> p in _inst.spawnPools)
                p.Value.OnDespawnObject -= p_fn;
        }
        else
        {
            _inst.spawnPools[poolName].OnDespawnObject -= p_fn;
        }
    }


    /// <summary>
    /// Walks the pools lazily in dictionary order and turns each pool's GameObjects into their
    /// Transforms as the caller advances.
    /// </summary>
    public static IEnumerator<Transform> EnumSpawnObjects()
    {
        foreach (KeyValuePair<string, SimpleSpawnPool> p in _inst.spawnPools)
        {
            IEnumerator<GameObject> enumer = p.Value.EnumSpawnObjects();

            while (enumer.MoveNext())
            {
                yield return enumer.Current.transform;
            }
        }
    }

    public static IEnumerator<Transform> EnumSpawnObjects(string poolName)
    {
        IEnumerator<GameObject> enumer = _inst.spawnPools[poolName].EnumSpawnObjects();

        while (enumer.MoveNext())
        {
            yield return enumer.Current.transform;
        }
    }

    /// <summary>
    /// An existing pool is reused for a known name, so repeated calls collect prefabs in one pool.
    /// A null prefab only creates or fetches the pool; for example, AddPrefab("fx", null) returns
    /// an empty "fx" pool.
    /// </summary>
    public static SimpleSpawnPool AddPrefab(string poolName, GameObject prefab, int preloadCount = 0)
    {
        SimpleSpawnPool pool;

        if (_inst.spawnPools.ContainsKey(poolName))
        {
            pool = _inst.spawnPools[poolName];
        }
        else
        {
            // create pool!
            pool = SimpleSpawnPool.Create(poolName, _inst.transform);
            _inst.spawnPools.Add(poolName, pool);
        }

        if (null != prefab)
        {
            pool.AddPrefabPool(prefab, preloadCount);
        }

        return pool;
    }

    public static SimpleSpawnPool GetSpawnPool(string poolName)
    {
        if (_inst.spawnPools.ContainsKey(poolName))
        {
            return _inst.spawnPools[poolName];
        }

        CommonDebugLog.LogError("NO USE SPAWN POOL : -" + poolName + "-");
        return null;
    }

    /// <summary>
    /// An unknown pool name is logged and returns null rather than throwing, unlike the Despawn
    /// overloads that take a pool name.
    /// </summary>
    public static Transform Spawn(string poolName, string prefabName)
    {
        if (_inst.spawnPools.ContainsKey(poolName))
        {
            return _inst.spawnPools[poolName].Spawn(prefabName);
        }

        CommonDebugLog.LogError("NO USE SPAWN POOL : -" + poolName + "-" + prefabName + "-");
        return null;
    }

    public static Transform Spawn(string poolName, Transform prefab)
    {
        if (_inst.spawnPools.ContainsKey(poolName))
        {
            return _inst.spawnPools[poolName].Spawn(prefab);
        }

        CommonDebugLog.LogError("NO USE SPAWN POOL : -" + poolName + "-" + prefab.name + "-");
        return null;
    }

    /// <summary>
    /// Tries each pool in turn and stops at the first one that accepts xform, so at most one pool
    /// releases the transform. A false result means no pool accepted it.
    /// </summary>
    public static bool Despawn(Transform xform, float delay)
    {
        foreach (KeyValuePair<string, SimpleSpawnPool> p in _inst.spawnPools)
        {
            if (p.Value.Despawn(xform, delay))
            {
                return true;
            }
        }

        //자기 pool의 prefab 
        Debug.LogError(string.Format("Cannot despawn {0}. It is not spawned object.", xform.name));
        return false;
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown poolName, because the dictionary indexer is used
    /// without a ContainsKey check.
    /// </summary>
    public static bool Despawn(string poolName, Transform xform, float delay = 0f)
    {
        if (!_inst.spawnPools[poolName].Despawn(xform, delay))
        {
            Debug.LogError(string.Format("Cannot despawn {0} to {1}. It is not spawned object.", xform.name, poolName));
            return false;
        }

        return true;
    }

    public static bool Despawn(string poolName, string prefabName, Transform xform, float delay)
    {
        if (!_inst.spawnPools[poolName].Despawn(prefabName, xform, delay))
        {
            Debug.LogError(string.Format("Cannot despawn {0} to {2} of {1}. It is not spawned object.", xform.name, poolName, prefabName));
            return false;
        }

        return true;
    }

    public static void DespawnAll()
    {
        foreach (KeyValuePair<string, SimpleSpawnPool> p in _inst.spawnPools)
        {
            p.Value.DespawnAll();
        }
    }

    /// <summary>
    /// Clear must come after the loop because a dictionary cannot be modified while it is being
    /// enumerated. Unity defers the actual destruction by Destroy until later in the frame.
    /// </summary>
    public static void DestroyAll()
    {
        foreach (KeyValuePair<string, SimpleSpawnPool> p in _inst.spawnPools)
        {
            Destroy(p.Value.gameObject);
        }

        _inst.spawnPools.Clear();
    }
}
