/*
 * Editor-side counterpart of MapObjectSpawnTriggerData: handle infos are written inside a
 * "DynamicHandleInfos" node, which the data class opens to create one handle per child. Entries
 * that are null or have no handle target are skipped, so the runtime array holds only the written
 * ones.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SpawnTriggerHandleInfo : DynamicHandleInfo
{
    public SpawnTriggerHandleInfo()
    { }
}

public class MapObjectSpawnTrigger : MapObjectDynamic
{
    [SerializeField]
    SpawnTriggerHandleInfo[] m_TriggerTargetsInfo;

    public SpawnTriggerHandleInfo[] triggerHandleInfo
    {
        get { return m_TriggerTargetsInfo; }
        set { m_TriggerTargetsInfo = value; }
    }

    public override DynamicHandleInfo[] GetHandleInfos()
    {
        return this.m_TriggerTargetsInfo;
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectSpawnTrigger_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);

        writer.CreateNode("DynamicHandleInfos");
        foreach (DynamicHandleInfo info in m_TriggerTargetsInfo)
        {
            // Skipped entries produce no child, so the runtime handle count shrinks to match.
            if (info == null || info.handleTarget == null)
                continue;

            DynamicHandleInfo.Serialize(writer,info);
        }
        writer.CloseNode();
    }
}
