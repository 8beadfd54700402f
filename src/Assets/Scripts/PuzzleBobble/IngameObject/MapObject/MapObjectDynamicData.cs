/*
 * Runtime logic for dynamic map objects. DynamicHandleInfoData wraps one handle target, forwards
 * spawn, transform, enable and camera calls to it, and returns defaults when the target is null.
 * MapObjectDynamicData owns a trigger and the subclass-supplied handle array and passes each
 * lifecycle call to both. Update works as a small state machine: while waiting, it polls the
 * trigger for the player every 0.05 s; on entry it enables the handles and updates them until none
 * reports activity, then stops them. A global flag driven by GameStart and GameOver halts all of
 * them.
 */
using UnityEngine;

public class DynamicHandleInfoData
{
    public MapObjectData handleTarget { get; set; }

    public virtual void OnDestroy()
    {
    }

    public Vector3 GetWorldPosition()
    {
        return handleTarget.worldPosition;
    }

    public Quaternion GetWorldRotation()
    {
        return handleTarget.worldRotation;
    }

    public void GetWorldTransform(out Vector3 worldPos, out Quaternion worldRot)
    {
        worldPos = handleTarget.worldPosition;
        worldRot = handleTarget.worldRotation;
    }

    public virtual void SetWorldTransform(Quaternion rot, Vector3 pos)
    {
        if (handleTarget != null)
        {
            handleTarget.SetWorldTransform(rot, pos);
        }
    }

    /// <summary>
    /// Marks the target as dynamic; the loaders call this right after reading each entry.
    /// </summary>
    public virtual void Initialize()
    {
        if (handleTarget != null)
        {
            handleTarget.isDynamicObject = true;
        }
    }

    public virtual void Reset()
    { 
    }

    public virtual void OnEnableHandleObject()
    {
        if (handleTarget != null)
        {
            handleTarget.OnActiveByHandler();
        }
    }

    public virtual void OnDisableHandleObject()
    {
        if (handleTarget != null)
        {
            handleTarget.OnDeactiveByHandler();
        }
    }

    public virtual void Spawn()
    {
        if (handleTarget != null)
        {
            handleTarget.Spawn();
        }
    }

    public virtual void Despawn()
    {
        if (handleTarget != null)
        {
            handleTarget.Despawn();
        }
    }

    /// <summary>
    /// Base handles report activity forever, so a trigger driven only by them does not switch
    /// itself off through Update.
    /// </summary>
    public virtual bool Update(float deltaTime)
    {
        return true;
    }

    /// <summary>
    /// With no target, a handle counts as out of camera, so it never blocks the owner's reset.
    /// </summary>
    public virtual bool IsOutOfCamera()
    {
        if (handleTarget != null)
        {
            return handleTarget.CheckSighOutOfCamera();
        }

        return true;
    }

    /// <summary>
    /// float.MaxValue for a missing target keeps it from winning the owner's minimum search.
    /// </summary>
    public virtual float GetDistFromPlayerToTarget()
    {
        if (handleTarget == null)
            return float.MaxValue;

        return handleTarget.GetDistFromPlayerToTarget();
    }

    public virtual bool isCanDestroy()
    {
        if (handleTarget == null)
            return true;

        return handleTarget.isCanDestroy();
    }

    /// <summary>
    /// Opens the "DynamicHandleInfo" node that DynamicHandleInfo.Serialize writes, then lets the
    /// virtual Deserialize read inside it.
    /// </summary>
    public static void Deserialize(SimpleTreeFileReader reader, DynamicHandleInfoData info)
    {
        reader.OpenNode("DynamicHandleInfo");
        info.Deserialize(reader);
        reader.CloseNode();
    }

    protected virtual void Deserialize(SimpleTreeFileReader reader)
    {
        handleTarget = MapObjectData.Deserialize(reader, null);
    }
}

public abstract class MapObjectDynamicData : MapObjectData
{
    /// <summary>
    /// Set by Deserialize after the base data; the lifecycle methods below dereference it, so data
    /// must be loaded before use.
    /// </summary>
    protected MapObjectTriggerPrefabData trigger { get; private set; }

    protected static Transform ms_PlayerTransform = null;
    public static Transform playerTransform
    {
        get
        {
            if (null == ms_PlayerTransform)
                ms_PlayerTransform = PlayerController.BaseTransform;
            return ms_PlayerTransform;
        }
    }

    /// <summary>
    /// Shared by every dynamic object; true between GameOver and the next GameStart once
    /// StaticInitialize has registered the listeners.
    /// </summary>
    public static bool stopAllDynamicObject { get; private set; }

    /// <summary>
    /// m_AccumTime sums frame time between trigger polls; m_CheckTime means the object is still
    /// waiting for the player.
    /// </summary>
    protected float m_AccumTime;
    protected bool m_CheckTime;

    public abstract DynamicHandleInfoData[] GetHandleInfoDatas();

    public static void StaticInitialize()
    {
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameStart, StartAllMover);
        EventManager.RegisterListener(EventManager.EVENTTYPE.GameOver, StopAllMover);
    }

    /// <summary>
    /// Unregisters the same delegates and drops the cached player transform, so the next access
    /// fetches it again.
    /// </summary>
    public static void StaticCleanup()
    {
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameStart, StartAllMover);
        EventManager.UnregisterListener(EventManager.EVENTTYPE.GameOver, StopAllMover);
        ms_PlayerTransform = null;
    }

    public static void StopAllMover(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        stopAllDynamicObject = true;
    }

    public static void StartAllMover(EventManager.EVENTTYPE type, params EventParam[] pars)
    {
        stopAllDynamicObject = false;
    }

    public override void SetWorldTransform(Quaternion rot, Vector3 pos)
    {
        base.SetWorldTransform(rot, pos);

        // Passes worldRotation and worldPosition after base has applied them, so the trigger and
        // every handle get the object's own pose, not offsets.
        trigger.SetWorldTransform(worldRotation, worldPosition);
        

        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

        if (handleData == null)
            return;


        for (int i = 0; i < handleData.Length; ++i)
        {
            handleData[i].SetWorldTransform(worldRotation, worldPosition);
        }
    }

    public override void Initialize()
    {
        // Returns to the waiting state: trigger off, polling on, timer cleared.
        trigger.triggerEnable = false;
        m_CheckTime = true;
        m_AccumTime = 0f;
        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

        if (handleData == null)
            return;

        for (int i = 0; i < handleData.Length; ++i)
            handleData[i].Initialize();
    }

    /// <summary>
    /// Same state reset as Initialize, but the handles get Reset instead of Initialize.
    /// </summary>
    public virtual void Reset()
    {
        trigger.triggerEnable = false;
        m_CheckTime = true;
        m_AccumTime = 0f;
        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

        if (handleData == null)
            return;

        for (int i = 0; i < handleData.Length; ++i)
            handleData[i].Reset();
    }

    public override void Spawn()
    {
        base.Spawn();
        trigger.Spawn();

        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

        if (handleData == null)
            return;

        for (int i = 0; i < handleData.Length; ++i)
            handleData[i].Spawn();
    }

    public override void Despawn()
    {
        base.Despawn();
        // Stopping first means the handles receive OnDisableHandleObject before they are
        // despawned.
        StopObject();
        trigger.Despawn();
        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

        if (handleData == null)
            return;

        for (int i = 0; i < handleData.Length; ++i)
            handleData[i].Despawn();
    }

    public override bool CheckSighOutOfCamera()
    {
        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

        bool result = true;
        // ANDs every handle with the trigger, so a single visible part keeps the result false; two
        // hidden handles and a visible trigger give false and no reset.
        for (int i = 0; i < handleData.Length; ++i)
        {
            result &= handleData[i].IsOutOfCamera();
        }
        result &= trigger.CheckSighOutOfCamera();

        if (result)
        {
            // Only when everything is off camera does the object go back to waiting, so it can
            // fire again when the player returns.
            Reset();
        }
        return result;
    }

    public override float GetDistFromPlayerToTarget()
    {
        float result = float.MaxValue;
        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();
        float dist;

        // Minimum over all handles: for distances 7 and 3 the result is 3, and with no handles it
        // stays float.MaxValue.
        for (int i = 0; i < handleData.Length; ++i)
        {
            dist = handleData[i].GetDistFromPlayerToTarget();
            if (dist < result)
                result = dist;
        }

        return result;
    }

    public override bool isCanDestroy()
    {
        if (NoCrashFlag)
            return false;

        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();
        
        // True as soon as one handle target can be destroyed; an empty array gives false.
        for (int i = 0; i < handleData.Length; ++i)
        {
            if (handleData[i].handleTarget.isCanDestroy())
                return true;
        }

        return false;
    }

    public override void Active(bool bActive)
    {
        base.Active(bActive);
        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

        if (handleData == null)
            return;

        // Activation only resumes polling. Deactivation while still waiting stops polling, clears
        // the timer and calls StopObject; an object that already fired has m_CheckTime false, so
        // this branch does not run for it.
        if (bActive)
            m_CheckTime = true;
        else if (m_CheckTime)
        {
            m_CheckTime = false;
            m_AccumTime = 0f;
            StopObject();
        }
    }

    void OnDisable()
    {
        Active(false);
    }

    public override bool Update(float deltaTime)
    {
        // While the global flag is set, a running object is stopped and the method returns false
        // without polling or updating handles.
        if (stopAllDynamicObject == true)
        {
            if (trigger.triggerEnable)
                StopObject();
            return false;
        }

        // Polling can enable the trigger here, and then the handles below already update on the
        // same frame.
        if (m_CheckTime)
            CheckDynamicObjEnable();

        if (trigger.triggerEnable)
        {
            DynamicHandleInfoData[] handleData = GetHandleInfoDatas();
            if (handleData != null)
            {
                // OR over the handles keeps the trigger on while any of them returns true; null
                // entries are skipped.
                bool result = false;
                DynamicHandleInfoData iter = null;
                for (int i = 0; i < handleData.Length; ++i)
                {
                    iter = handleData[i];
                    if (iter != null)
                        result |= iter.Update(deltaTime);
                }
                trigger.triggerEnable = result;
            }
            else
                trigger.triggerEnable = false;

            // Once off, the object stays idle, since m_CheckTime is false, until Reset, Initialize
            // or Active(true) turns polling back on.
            if (!trigger.triggerEnable)
                StopObject();
        }

        // True while running or still waiting; false once the object has fired and finished.
        return trigger.triggerEnable || m_CheckTime;
    }

    public virtual void StopObject()
    {
        trigger.triggerEnable = false;
        DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

        if (handleData == null)
            return;

        for (int i = 0; i < handleData.Length; ++i)
        {
            handleData[i].OnDisableHandleObject();
        }
    }

    protected virtual bool IsPlayerEnter()
    {
        // Uses Time.deltaTime rather than Update's argument. Subtracting 0.05 keeps the remainder:
        // at 0.016 s per frame the sum reaches 0.064 on the fourth frame, the trigger is checked,
        // and 0.014 carries over.
        m_AccumTime += Time.deltaTime;
        if (m_AccumTime > 0.05f)
        {
            m_AccumTime -= 0.05f;
            return trigger.IsPlayerEnter();
        }

        return false;
    }

    void CheckDynamicObjEnable()
    {
        if (IsPlayerEnter())
        {
            m_CheckTime = false;
            trigger.triggerEnable = true;
            DynamicHandleInfoData[] handleData = GetHandleInfoDatas();

            if (handleData == null)
                return;

            for (int i = 0; i < handleData.Length; ++i)
            {
                handleData[i].OnEnableHandleObject();
                // FX is spawned at each handle's world pose only for prefab triggers.
                if (trigger.isPrefabTrigger)
                    trigger.SpawnFX(handleData[i].GetWorldPosition(), handleData[i].GetWorldRotation());
            }
        }
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        // The as-cast yields null if the stored object is not MapObjectTriggerPrefabData.
        trigger = MapObjectData.Deserialize(reader, null) as MapObjectTriggerPrefabData;
    }
}
