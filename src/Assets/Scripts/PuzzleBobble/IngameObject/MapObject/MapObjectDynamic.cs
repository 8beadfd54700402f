/*
 * Editor-side base for dynamic map objects: a trigger prefab plus handle targets that a subclass
 * supplies through GetHandleInfos. Serialize writes the base object and then the trigger, the
 * order MapObjectDynamicData.Deserialize reads them in. The static helper wraps each handle target
 * in its own "DynamicHandleInfo" node. A static flag reports whether all dynamic objects are
 * stopped; GameStart and GameOver events flip it once StaticInitialize has registered the
 * listeners.
 */
using System;
using UnityEngine;

[Serializable]
public class DynamicHandleInfo
{
    [SerializeField]
    protected MapObjectFile m_HandleTarget;
    public MapObjectFile handleTarget { get { return m_HandleTarget; } set { m_HandleTarget = value; } }

    public Transform cachedTransform
    {
        // Reads through the target, so handleTarget must be set; a null target throws
        // NullReferenceException.
        get { return m_HandleTarget.cachedTransform; }
    }

    /// <summary>
    /// Wraps the virtual Serialize in a node so subclasses can add fields inside it;
    /// DynamicHandleInfoData.Deserialize opens the same node name.
    /// </summary>
    public static void Serialize(SimpleTreeFileWriter writer, DynamicHandleInfo info)
    {
        writer.CreateNode("DynamicHandleInfo");
        info.Serialize(writer);
        writer.CloseNode();
    }

    protected virtual void Serialize(SimpleTreeFileWriter writer)
    {
        MapObjectFile.Serialize(writer, m_HandleTarget);
    }
}

public abstract class MapObjectDynamic : MapObjectFile
{
    protected bool m_TriggerEnable;

    [SerializeField]
    protected MapObjectTriggerPrefab m_TriggerPrefab;

    public MapObjectTriggerPrefab triggerPrefab { get { return m_TriggerPrefab; } set { m_TriggerPrefab = value; } }

    static bool ms_StopAllDynamicObj;
    protected static Transform ms_PlayerTransform = null;
    public static Transform playerTransform
    {
        get
        {
            // Cached on first use; Unity's null check also treats a destroyed Transform as null,
            // so a fresh one is fetched then.
            if (null == ms_PlayerTransform)
                ms_PlayerTransform = PlayerController.BaseTransform;
            return ms_PlayerTransform;
        }
    }

    public static bool stopAllDynamicObject { get { return ms_StopAllDynamicObj; } }

    public static void StaticInitialize()
    {
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameStart, StartAllMover);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, StopAllMover);
    }

    public static void StopAllMover(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        ms_StopAllDynamicObj = true;
    }

    public static void StartAllMover(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        ms_StopAllDynamicObj = false;
    }

    public static void StaticCleanup()
    {
        ms_PlayerTransform = null;
    }

    public abstract DynamicHandleInfo[] GetHandleInfos();

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectDynamic_ID;
    }

    public override void OnDrawGizmosSelected()
    {
        base.OnDrawGizmosSelected();
        if (null != cachedTransform)
        {
            Gizmos.color = Color.red;
            // The radius is localScale.x, so with non-uniform scale the sphere shows only the x
            // size.
            Gizmos.DrawWireSphere(cachedTransform.position, cachedTransform.localScale.x);
        }
        
        if (null != m_TriggerPrefab)
        {
            Gizmos.color = Color.white;
            Gizmos.DrawWireSphere(m_TriggerPrefab.cachedTransform.position, m_TriggerPrefab.triggerBound);
        }
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        // Written right after the base data, where the reader expects the trigger.
        MapObjectFile.Serialize(writer, m_TriggerPrefab);
    }
}
