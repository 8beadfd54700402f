/*
 * Base behaviour for pooled map objects: Unity trigger and collision callbacks forward to
 * overridable Process methods, and a trigger from a collider tagged as the player can play a
 * configured effect on the player. Spawn and despawn hooks reset velocity, the collector name and
 * the coin flag, and start or stop sounds. DespawnMySelf runs the despawn hook and stops tracked
 * audio, then hands the object to its parent controller or back to the object pool. Looping sounds
 * are kept in m_AudioObject, m_AudioMoveObject and m_listAudioObj so they can be stopped later,
 * while one-shot sounds are not kept.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;

public abstract class MapObjectBase : MonoBehaviour, IAccountMsgParam
{
    protected MapObjectData m_ParentController = null;
    protected Transform m_CachedTransform = null;

    [SerializeField]
    protected string m_SpawnEffectObjectName;
    [SerializeField]
    protected eFXNodeKey m_FXNodeKey = eFXNodeKey.D_Center;

    [SerializeField]
    public SoundInfo usualSound;
    protected AudioObject m_AudioObject = null;
    protected AudioObject m_AudioMoveObject = null;

    protected float m_Velocity = 0f;

    [HideInInspector] 
    public bool eatCoinEnable = false;

    /// <summary>
    /// Holds looping AudioObjects registered through AddAudioObj, which rejects null, duplicate and
    /// non-looping entries. ClearAudioObjList stops them and empties the list.
    /// </summary>
    protected List<AudioObject> m_listAudioObj = new List<AudioObject>();

    public abstract SpawnPoolType GetSpawnPoolType();

    protected MapObjectBase()
	{
	}

    public MapObjectData parentController
    {
        get { return m_ParentController; }
        set { m_ParentController = value; }
    }

    public Transform cachedTransform
    {
        get
        {
            if (null == m_CachedTransform)
                m_CachedTransform = transform;
            return m_CachedTransform;
        }
    }

	public string effectName { get { return m_SpawnEffectObjectName; } }

    public float velocity { set { m_Velocity = value; } get { return m_Velocity; } }

    protected string m_CollectorName = TagsManager.PlayerTag;
    public string collectorName { set { m_CollectorName = value; } get { return m_CollectorName; } }

    public virtual void OnTriggerEnter(Collider kCollider)
    {
        ProcessTriggerEnter(kCollider);
    }

    public virtual void OnTriggerExit(Collider kCollider)
    {
        ProcessTriggerExit(kCollider);
    }

    public virtual void OnCollisionEnter(Collision kCollision)
    {
        ProcessCollisionEnter(kCollision);
    }

    public virtual void OnCollisionExit(Collision kCollision)
    {
        ProcessCollisionExit(kCollision);
    }

    protected virtual bool ProcessTriggerEnter(Collider kCollider)
    {
        // Only a collider whose tag equals TagsManager.PlayerTag counts. The true result lets
        // overrides know the base accepted the hit.
        if (CheckCollisionFromPlayer(kCollider.tag))
        {
            // The effect plays only when a name is set and the node is not D_Center, so leaving
            // the default D_Center turns the effect off even when a name is given.
            if (m_SpawnEffectObjectName.Length > 0 && (m_FXNodeKey != eFXNodeKey.D_Center))
            {
                PlayerController.Effect.PlayFX(m_SpawnEffectObjectName, m_FXNodeKey, 0f);
            }

            return true;
        }

        return false;
    }
    protected virtual bool ProcessTriggerExit(Collider kCollider)
    {
        return true;
    }

    protected virtual bool ProcessCollisionEnter(Collision kCollision)
    {
        return true;
    }

    protected virtual bool ProcessCollisionExit(Collision kCollision)
    {
        return true;
    }

    public static void StaticCleanup()
    {
        MapObjectDynamic.StaticCleanup();
    }

    public virtual void Awake()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnSpawnEnable()
    {
        PlayUsualSound();
        // Each spawn resets the collector to the player tag, because a pooled instance may have
        // had it changed through collectorName.
        m_CollectorName = TagsManager.PlayerTag;
        m_Velocity = 0f;
        eatCoinEnable = true;
    }

    public virtual void OnDespawnEnable()
    {
        // Stopping by string name only affects a coroutine that was started with that same name
        // string.
        StopCoroutine("StopAttachParticle");
        stopAllObjectSound();
        velocity = 0f;
        eatCoinEnable = false;
    }

    public void DespawnMySelf(float seconds = 0f)
    {
        OnDespawnEnable();
        // Objects with SpawnPoolType.None stop here after the hook, so they go neither to a
        // controller nor to the pool.
        if (GetSpawnPoolType() == SpawnPoolType.None)
            return;

        if (m_AudioObject != null)
        {
            // Detaching the audio object means it no longer follows this transform or is disabled
            // with it. When it has a subItem, the stop fades out over that item's FadeOut.
            m_AudioObject.transform.parent = null;
            if (m_AudioObject.subItem != null)
            {
                m_AudioObject.Stop(m_AudioObject.subItem.FadeOut);
            }
            else
            {
                m_AudioObject.Stop();
            }
            m_AudioObject = null;
        }

        if (m_AudioMoveObject != null)
        {
            m_AudioMoveObject.transform.parent = null;
            if (m_AudioMoveObject.subItem != null)
            {
                m_AudioMoveObject.Stop(m_AudioMoveObject.subItem.FadeOut);
            }
            else
            {
                m_AudioMoveObject.Stop();
            }
            m_AudioMoveObject = null;
        }

        // When a parent controller is present, it performs the despawn and the seconds delay is
        // not passed on. Otherwise the transform returns to the pool after the given seconds.
        if (parentController != null)
        {
            parentController.Despawn();
            parentController = null;
        }
        else
            ObjectPoolManager.Despawn(GetSpawnPoolType(), cachedTransform, seconds);
    }

    /// <summary>
    /// The base OnDespawnEnable calls this method, so both audio fields are already null by the
    /// time DespawnMySelf checks them, unless an override changes that hook.
    /// </summary>
    public void stopAllObjectSound()
    {
        StopUsualSound();
        if (m_AudioMoveObject != null)
        {
            m_AudioMoveObject.transform.parent = null;
            if (m_AudioMoveObject.subItem != null)
            {
                m_AudioMoveObject.Stop(m_AudioMoveObject.subItem.FadeOut);
            }
            else
            {
                m_AudioMoveObject.Stop();
            }
            m_AudioMoveObject = null;
        }

        ClearAudioObjList();
    }

    /// <summary>
    /// Runs the same hook as DespawnMySelf but only drops the controller link. It does not return
    /// the object to the pool or call the controller.
    /// </summary>
    public void Despawn(float seconds)
    {
        OnDespawnEnable();
        if (GetSpawnPoolType() == SpawnPoolType.None)
            return;

        parentController = null;
    }

    protected bool CheckCollisionFromPlayer(string tag)
    {
        if (tag.Equals(TagsManager.PlayerTag))
            return true;

        return false;
    }

    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void PlayUsualSound()
    {
        if ((usualSound != null) && (usualSound.category != eSoundCategory.NONE))
        {
            if ((m_AudioObject != null) && (m_AudioObject.IsPlaying()))
            {
                m_AudioObject.Stop();
            }
            m_AudioObject = GameObjectSingleton<SoundManager>.Instance.Play(usualSound.itemName, m_CachedTransform);
            // A one-shot clip is not kept, so StopUsualSound will not stop it and it plays to its
            // end.
            if (m_AudioObject != null && m_AudioObject.audioItem.Loop == AudioItem.LoopMode.DoNotLoop)
            {
                m_AudioObject = null;
            }
        }
    }

    public virtual void StopUsualSound()
    {
        if (m_AudioObject != null)
        {
            // A sound is stopped only when its audioID matches usualSound.itemName. If the IDs
            // differ, the sound is only detached, and only once it has stopped playing. In every
            // case the reference is dropped.
            if (usualSound.itemName.Equals(m_AudioObject.audioID))
            {
                m_AudioObject.transform.parent = null;
                if (m_AudioObject.subItem != null)
                {
                    m_AudioObject.Stop(m_AudioObject.subItem.FadeOut);
                }
                else
                {
                    m_AudioObject.Stop();
                }
            }
            else if (m_AudioObject.IsPlaying() == false)
            {
                m_AudioObject.transform.parent = null;
            }

            m_AudioObject = null;
        }
    }

    public eFXNodeKey GetDirection(Transform targetTrans)
    {
        // This computes the direction from the target to this object in the target's local space.
        // For example, a local direction of (0.5, 0, 0.87) gives D_Right, and (0.05, 0, 1) gives
        // D_Front, because an x inside ±0.1 is not treated as a side. Objects behind the target
        // also return D_Front.
        Vector3 dir = (cachedTransform.position - targetTrans.position).normalized;
        dir = targetTrans.InverseTransformDirection(dir);

        if (dir.x < -0.1f)
        {
            return eFXNodeKey.D_Left;
        }
        else if (dir.x > 0.1f)
        {
            return eFXNodeKey.D_Right;
        }

        return eFXNodeKey.D_Front;
    }

    protected void ClearAudioObjList()
    {
        AudioObject audio = null;
        for (int i = 0; i < m_listAudioObj.Count; ++i)
        {
            audio = m_listAudioObj[i];
            if (audio == null)
            {
                continue;
            }
            audio.transform.parent = null;
            if (audio.subItem != null)
            {
                audio.Stop(audio.subItem.FadeOut);
            }
            else
            {
                audio.Stop();
            }
            // This only clears the loop variable; the list entries are removed by Clear
            // afterwards.
            audio = null;
        }

        m_listAudioObj.Clear();
    }

    protected void AddAudioObj(AudioObject objAudio)
    {
        if (objAudio == null)
        {
            return;
        }
        if (m_listAudioObj.Contains(objAudio) == true)
        {
            return;
        }
        // Mirrors PlayUsualSound: non-looping sounds end by themselves, so they are not tracked.
        if (objAudio.audioItem.Loop == AudioItem.LoopMode.DoNotLoop)
        {
            return;
        }

        m_listAudioObj.Add(objAudio);
    }



    /// <summary>
    /// This is an empty hook that subclasses can override for magnet behaviour.
    /// </summary>
    public virtual void ProcessMagnet()
    {
    }
}
