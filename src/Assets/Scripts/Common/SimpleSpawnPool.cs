/*
 * Recycles instances of prefab GameObjects so that they are reused rather than created and
 * destroyed. SimplePrefabPool keeps a spawned list and a despawned list for one prefab, and moves
 * objects between them. On the way out it either deactivates an object or, when deactivateOnPool
 * is false, switches off its components while leaving it active. SimpleSpawnPool is a component
 * that maps prefab names to these pools and hands out Transforms. Its despawns go into a lazy
 * queue that LateUpdate advances each frame, running each despawn after its delay and re-zeroing
 * the object's local position a few frames later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SimplePrefabPool
{
    /// <summary>
    /// Template that every instance in this pool is cloned from; its name is also the pool's name.
    /// </summary>
    GameObject prefab;

    public bool deactivateOnPool { get; set; }
    public int preloadCount { get; private set; }
	
	/// <summary>
	/// Counts every object the pool owns, whether handed out or idle.
	/// </summary>
	public int poolSize { get { return (spawned.Count + despawned.Count); } }

    public SimplePrefabPool(GameObject prefab, int preloadCount = 0)
    {
        this.prefab = prefab;
        this.preloadCount = preloadCount;
        spawned = new List<GameObject>();
        despawned = new List<GameObject>();
        // Defaults to toggling whole GameObjects; when false, the pool instead uses EnableObject
        // on components.
        deactivateOnPool = true;
    }

    /// <summary>
    /// Must run once after construction to fill the idle list; AddPrefabPool does this for new
    /// pools. Each preloaded object is parented under the given transform at local origin and
    /// starts idle.
    /// </summary>
    public void InitPool(Transform parent)
    {
        for (int i = 0; i < preloadCount; i++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(prefab);

            obj.transform.parent = parent;
            obj.transform.localPosition = Vector3.zero;

            if (deactivateOnPool)
            {
                obj.SetActive(false);
            }
            else
            {
                EnableObject(obj, false);
            }

            despawned.Add(obj);
        }
    }

    /// <summary>
    /// Only grows the pool: with preloadCount 2 and count 5 it creates 3 idle objects and leaves
    /// preloadCount at 5, while a count of 2 or less does nothing.
    /// </summary>
    public void SetPreloadCount(Transform parent, int count)
    {
        while (preloadCount < count)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(prefab);

            obj.transform.parent = parent;
            obj.transform.localPosition = Vector3.zero;

            if (deactivateOnPool)
            {
                obj.SetActive(false);
            }
            else
            {
                EnableObject(obj, false);
            }

            despawned.Add(obj);

            preloadCount++;
        }
    }

    public string name
    {
        get
        {
            return prefab.name;
        }
    }

    public bool IsSpawned(GameObject o)
    {
        return spawned.Contains(o);
    }

    public bool IsDespawned(GameObject o)
    {
        return despawned.Contains(o);
    }

    public IEnumerable<GameObject> EnumSpawnObjects()
    {
        return spawned;
    }

    /// <summary>
    /// Reuses the most recently despawned object (last in, first out), or instantiates a new one
    /// with a warning when none is idle. Either way the object ends up in the spawned list.
    /// </summary>
    public GameObject Spawn()
    {
        GameObject obj;

        if (despawned.Count > 0)
        {
            obj = despawned[despawned.Count - 1];
            despawned.RemoveAt(despawned.Count - 1);

            if (!deactivateOnPool)
            {
                EnableObject(obj, true);
            }
        }
        else
        {
            obj = (GameObject)GameObject.Instantiate(prefab);
            CommonDebugLog.LogWarning(string.Format("Instantiate prefab '{0}', {1} + 1", prefab.name, spawned.Count));
        }

        if (deactivateOnPool)
        {
            obj.SetActive(true);
        }

        spawned.Add(obj);
        return obj;
    }

    public bool Despawn(GameObject obj)
    {
        // Only objects currently in the spawned list can be returned; a repeat or foreign object
        // leaves both lists unchanged and yields false.
        if (!spawned.Remove(obj))
        {
            return false;
        }

        if (deactivateOnPool)
        {
            obj.SetActive(false);
        }
        else
        {
            EnableObject(obj, false);
        }

        despawned.Add(obj);
        return true;
    }

    /// <summary>
    /// Destroyed entries (null by Unity's equality) are skipped, so they are dropped from the pool
    /// when the spawned list is cleared.
    /// </summary>
    public void DespawnAll()
    {
        foreach (GameObject obj in spawned)
        {
            if (null == obj)
                continue;

            if (deactivateOnPool)
            {
                obj.SetActive(false);
            }
            else
            {
                EnableObject(obj, false);
            }

            despawned.Add(obj);
        }
        spawned.Clear();
    }

    /// <summary>
    /// Toggles the active state of idle objects only; SimpleSpawnPool.SetDeactivateOnPool pairs
    /// this with EnableDespawned when it switches modes.
    /// </summary>
    public void ActivateDespawned(bool active)
    {
        foreach (GameObject obj in despawned)
        {
            obj.SetActive(active);
        }
    }

    public void EnableDespawned(bool enable)
    {
        foreach (GameObject obj in despawned)
        {
            EnableObject(obj, enable);
        }
    }

    /// <summary>
    /// Recursively switches Behaviours, Animator, Collider, particle playback and renderer on one
    /// object, then repeats the same on each child, walking from last child to first.
    /// </summary>
    void EnableObject(GameObject obj, bool enable)
    {
        // all components
        foreach (Behaviour b in obj.GetComponents<Behaviour>())
        {
            b.enabled = enable;
        }

        // animation
        Animator animator = obj.GetComponent<Animator>();
        if (null != animator)
        {
            animator.enabled = enable;

            if (enable)
                animator.Play(string.Empty);
            else
                animator.StopPlayback();
        }

        // collider
        Collider collider = obj.GetComponent<Collider>();
        if (null != collider)
        {
            collider.enabled = enable;
        }

        // effet
        ParticleSystem partSystem = obj.GetComponent<ParticleSystem>();
        if (null != partSystem)
        {
            if (enable)
                partSystem.Play();
            else
                partSystem.Clear();
        }

        if (null != obj.renderer)
        {
            obj.renderer.enabled = enable;
        }

        for (int i = obj.transform.childCount - 1; i >= 0; --i)
        {
            GameObject child = obj.transform.GetChild(i).gameObject;
            EnableObject(child, enable);
        }
    }

    // member
    private List<GameObject> spawned;
    private List<GameObject> despawned;
}

/// <summary>
/// Front end over many prefab pools, keyed by prefab name. It also owns the queue of pending
/// despawns.
/// </summary>
public class SimpleSpawnPool : MonoBehaviour
{
    // delegate
    public SimplePoolManager.SpawnObjectDelegate OnSpawnObject;
    public SimplePoolManager.SpawnObjectDelegate OnDespawnObject;

    void LateUpdate()
    {
        // Walks the queue backwards so that RemoveAt does not shift entries not yet visited; a
        // false result means the entry is finished.
        for(int i=lazyDespawn.Count-1; i>=0; --i)
        {
            if(!UpdateLazyDespawn(i, Time.deltaTime))
                lazyDespawn.RemoveAt(i);
        }
        
    }

    void OnDestroy()
    {
        prefabPools = null;
    }

    Dictionary<string, SimplePrefabPool> prefabPools = new Dictionary<string, SimplePrefabPool>();

    /// <summary>
    /// Converts idle objects to the new mode. When on is true they get their components re-enabled
    /// and are deactivated. When on is false they are reactivated with their components disabled.
    /// </summary>
    public void SetDeactivateOnPool(bool on)
    {
        foreach (KeyValuePair<string, SimplePrefabPool> p in prefabPools)
        {
            p.Value.deactivateOnPool = on;
            p.Value.EnableDespawned(on);
            p.Value.ActivateDespawned(!on);
        }
    }

    public void ActivateDespawned(bool active)
    {
        foreach (KeyValuePair<string, SimplePrefabPool> p in prefabPools)
        {
            p.Value.ActivateDespawned(active);
        }
    }

    public SimplePrefabPool AddPrefabPool(GameObject prefab, int preloadCount = 0)
    {
        SimplePrefabPool pool;

        // Pools are found by prefab name, so a second prefab with the same name reuses the first
        // pool and grows its preload count.
        if (prefabPools.ContainsKey(prefab.name))
        {
            pool = prefabPools[prefab.name];
            pool.SetPreloadCount(transform, preloadCount);
        }
        else
        {
            // common Generic pool
            pool = new SimplePrefabPool(prefab, preloadCount);
            pool.InitPool(transform);

            prefabPools.Add(prefab.name, pool);
        }

        return pool;
    }

    /// <summary>
    /// Yields handed-out objects from every pool in turn; it holds no snapshot, so pools should not
    /// change while iterating.
    /// </summary>
    public IEnumerator<GameObject> EnumSpawnObjects()
    {
        foreach (KeyValuePair<string, SimplePrefabPool> prefabPool in prefabPools)
        {
            foreach (GameObject obj in prefabPool.Value.EnumSpawnObjects())
            {
                yield return obj;
            }
        }
    }

    

    /////////////////////////////////
    // Spawn
    //
    public Transform Spawn(string prefabName)
    {
        SimplePrefabPool pool;
        // Returns null, and creates nothing, for a null or unregistered name.
        if (prefabName == null || !prefabPools.TryGetValue(prefabName, out pool))
            return null;

        return SpawnTransform(pool);
    }


    public Transform Spawn(Transform prefab)
    {
        SimplePrefabPool pool;

        // Unlike the name overload, this one registers a pool with no preload on first use.
        if (!prefabPools.TryGetValue(prefab.name, out pool))
        {
            // 처음이면 만들고...
            pool = AddPrefabPool(prefab.gameObject, 0);
        }

        return SpawnTransform(pool);
    }

    /////////////////////////
    // Despawn
    //
    // delay < 0f :  instantly, parent is not default
    // delay >= 0f :After 'delay' second, parent is default
    //
    // return : true/false (finished, continue)
    public bool Despawn(Transform xform, float delay)
    {
        if (null != xform)
        {
            if (null != OnDespawnObject)
                OnDespawnObject(name, xform);
        }

        // Queues the request, then runs one zero-time step at once. With a delay of 0 or less the
        // object is despawned immediately, and the entry stays queued for the frame countdown. A
        // failed despawn removes the entry and returns false.
        lazyDespawn.Add(new DespawnInfo(string.Empty, xform, delay));

        // immediate ----------------
        if (!UpdateLazyDespawn(lazyDespawn.Count - 1, 0f))
        {
            lazyDespawn.RemoveAt(lazyDespawn.Count - 1);
            return false;
        }
        // ------------------------

        return true;
    }

    public bool Despawn(string prefabName, Transform xform, float delay)
    {
        // An empty prefabName makes DespawnTransform search every pool. A non-empty one must be a
        // registered pool key.
        lazyDespawn.Add(new DespawnInfo(prefabName, xform, delay));

        // immediate ----------------
        if (!UpdateLazyDespawn(lazyDespawn.Count - 1, 0f))
        {
            lazyDespawn.RemoveAt(lazyDespawn.Count - 1);
            return false;
        }
        // ------------------------

        return true;
    }

    public void DespawnAll()
    {
        foreach (KeyValuePair<string, SimplePrefabPool> p in prefabPools)
        {
            p.Value.DespawnAll();
        }
        // Pending despawns are discarded because every object is already back in its pool.
        lazyDespawn.Clear();
    }

    /// <summary>
    /// Builds a new GameObject carrying this component, placed at local origin under parent.
    /// </summary>
    public static SimpleSpawnPool Create(string name, Transform parent)
    {
        GameObject pool = new GameObject(name);
        pool.AddComponent<SimpleSpawnPool>();

        pool.gameObject.transform.parent = parent;
        pool.gameObject.transform.localPosition = Vector3.zero;

        return pool.GetComponent<SimpleSpawnPool>();
    }


    

    ///////////////////////////
    // Lazy despawn action
    //
    private struct DespawnInfo
    {
        /// <summary>
        /// Seconds left before the despawn happens; float.MinValue marks that the despawn has
        /// already happened.
        /// </summary>
        public float delay;
        /// <summary>
        /// Number of LateUpdate passes after the despawn before the local position is reset and the
        /// entry is dropped.
        /// </summary>
        public int waitFrame;

        public string prefabName;
        public Transform xform;

        public Vector3 position;

        // constructor
        public DespawnInfo(string prefabName, Transform xform, float delay)
        {
            this.delay = delay;
            this.waitFrame = 3;

            this.prefabName = prefabName;
            this.xform = xform;
            this.position = xform.position;
        }
    }

    /// <summary>
    /// Returns true to keep the entry and false to drop it. Example with delay 2: each frame
    /// subtracts deltaTime, and on reaching 0 or less the object is despawned and the delay becomes
    /// float.MinValue. Later passes count waitFrame 3, 2, 1, 0, and at 0 the object is re-zeroed
    /// and the entry is removed.
    /// </summary>
    bool UpdateLazyDespawn(int index, float deltaTime)
    {
        DespawnInfo info = lazyDespawn[index];

        if (info.delay > float.MinValue)
        {
            info.delay -= deltaTime;

            if(info.delay <= 0f)
            {
                if (!DespawnTransform(info.prefabName, info.xform))
                    return false;

                info.delay = float.MinValue;
            }
            
            lazyDespawn[index] = info;
            return true;
        }

        // An object that was moved off this pool's transform after despawning is dropped without
        // the position reset.
        if (!ReferenceEquals(info.xform.parent, transform))
        {
            Debug.Log("Despawned Object but not aligned");
            return false;
        }

        info.waitFrame--;
        if(info.waitFrame == 0)
        {
            info.xform.localPosition = Vector3.zero;

            return false;
        }

        lazyDespawn[index] = info;
        return true;
    }

    Transform SpawnTransform(SimplePrefabPool pool)
    {
        // If this Transform still has a pending despawn entry, the first match is removed so the
        // queue does not later despawn or move the reused object.
        Transform xform = pool.Spawn().transform;

        // 스스로에 의해서 spawn된 구나..
        for(int i=0; i<lazyDespawn.Count; i++)
        {
            if( ReferenceEquals(lazyDespawn[i].xform, xform))
            {
                lazyDespawn.RemoveAt(i);
                break;
            }
        }


        if (null != OnSpawnObject)
            OnSpawnObject(name, xform);

        return xform;
    }

    bool DespawnTransform(string prefabName, Transform xform)
    {
        // directly despawn
        if (prefabName != string.Empty)
        {
            // The dictionary indexer requires prefabName to be a registered key.
            if (prefabPools[prefabName].Despawn(xform.gameObject))
            {
                if (null != OnDespawnObject)
                    OnDespawnObject(name, xform);

                // A despawned object is re-parented under this pool at local origin whichever path
                // returned it.
                xform.parent = transform;
                xform.localPosition = Vector3.zero;

                return true;
            }

            if (prefabPools[prefabName].IsDespawned(xform.gameObject))
            {
                Debug.LogError(string.Format("Already despawned {0} to {2} of {1}. It is not spawned object.", xform.name, name, prefabName));
            }
            else
            {
                Debug.LogError(string.Format("Cannot despawn {0} to {2} of {1}. It is not spawned object.", xform.name, name, prefabName));
            }

            return false;
        }

        // from prefab name
        foreach (KeyValuePair<string, SimplePrefabPool> p in prefabPools)
        {
            if (p.Value.Despawn(xform.gameObject))
            {
                if (null != OnDespawnObject)
                    OnDespawnObject(name, xform);

                xform.parent = transform;
                xform.localPosition = Vector3.zero;

                return true;
            }
        }

        // Only used to choose the error message after no pool accepted the object.
        foreach (KeyValuePair<string, SimplePrefabPool> p in prefabPools)
        {
            if(p.Value.IsDespawned(xform.gameObject))
            {
                Debug.LogError(string.Format("Already despawned {0} to {1}. It is not spawned object.", xform.name, name));
                return false;
            }
        }

        Debug.LogError(string.Format("Cannot despawn {0} to {1}. It is not spawned object.", xform.name, name));

        return false;
    }


 

    List<DespawnInfo> lazyDespawn = new List<DespawnInfo>();

    // report
    public void ReportSpawnPoolData(System.IO.StreamWriter writer)
    {
        foreach(KeyValuePair<string, SimplePrefabPool> p in prefabPools)
        {
            // Writes one line per pool as name, preload count and total size, for example "Bullet
            // : 10,12".
            writer.WriteLine(p.Value.name + " : " + p.Value.preloadCount + "," + p.Value.poolSize);
        }
    }
}
