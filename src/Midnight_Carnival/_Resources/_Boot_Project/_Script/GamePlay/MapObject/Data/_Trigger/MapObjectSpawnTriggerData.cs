/*
 * Two classes turn a saved spawn trigger into handles that spawn their targets at runtime.
 * MapObjectSpawnTriggerData reads the "DynamicHandleInfos" node that
 * MapObjectSpawnTrigger.Serialize writes and builds one SpawnTriggerHandleInfoData per child. Each
 * handle is deserialized and then initialized. A handle spawns nothing on its own Spawn; it only
 * spawns its target when its handle object is enabled.
 */
using UnityEngine;

public class SpawnTriggerHandleInfoData : DynamicHandleInfoData
    {
        public SpawnTriggerHandleInfoData()
        {
        }

        public override void Spawn()
        {
        }

        public override void OnEnableHandleObject()
        {
            if (this.handleTarget != null)
            {
                this.handleTarget.Spawn();
            }
        }
    }

public class MapObjectSpawnTriggerData : MapObjectDynamicData
{
    SpawnTriggerHandleInfoData[] m_TriggerTargetsInfo;
    
    public MapObjectSpawnTriggerData()
    {

    }

    public override DynamicHandleInfoData[] GetHandleInfoDatas()
    {
        return this.m_TriggerTargetsInfo;
    }

    protected override void Deserialize( SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);

        reader.OpenNode("DynamicHandleInfos");

        // The array is sized from the children of the opened node, so OpenNode must come first and
        // CloseNode must follow the loop. A node with no children gives an empty array, not null.
        this.m_TriggerTargetsInfo = new SpawnTriggerHandleInfoData[reader.GetChildCount()];

        for (int i = 0; i < reader.GetChildCount(); ++i)
        {
            this.m_TriggerTargetsInfo[i] = new SpawnTriggerHandleInfoData();

            // Each entry is filled from the reader before Initialize runs, so Initialize sees the
            // deserialized target.
            DynamicHandleInfoData.Deserialize(reader, this.m_TriggerTargetsInfo[i]);

            this.m_TriggerTargetsInfo[i].Initialize();
        }

        reader.CloseNode();
    }
}
