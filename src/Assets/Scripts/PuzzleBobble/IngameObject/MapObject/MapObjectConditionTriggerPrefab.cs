/*
 * Editor-side condition trigger that stores the in-game condition, the skill types to switch off,
 * and flags for energy use, camera rotation and mission start. Serialize writes them after the
 * base prefab data, under the keys MapObjectConditionTriggerPrefabData reads back.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapObjectConditionTriggerPrefab : MapObjectPrefab
{

    /*
     * 테스트 환경에서 에너지 소비되지 않게 하기 위함입니다.
     */
    [SerializeField, Comment("Sav Prefab에 ConditionTrigger를 넣어야한다. Map Help Items에 ConditionTrigger가 들어있어야 한다.", 30, 0)]
    protected bool energyReduceStop;

    [SerializeField]
    protected InGameConditionType conditionType;

    [SerializeField]
    protected InGameConditionValue conditionValue;

    [SerializeField]
    protected List<SkillType> offSkillTypes;

    [SerializeField]
    protected bool cameraRotateLock;

    [SerializeField]
    protected bool stageMissionRunStart;
    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectConditionTriggerPrefab_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);

        // Each skill type becomes one "DetailTypeId" child as a plain int, and the reader takes
        // the count from the child count; an empty list writes an empty node.
        writer.CreateNode("TypeDetailList");
        foreach (SkillType type in offSkillTypes)
        {
            writer.AddInt("DetailTypeId", (int)type);
        }
        writer.CloseNode();

        writer.AddBool("EnergyReduceStop", energyReduceStop);
        // Both enums are narrowed to a byte, so their values must fit 0 to 255 to survive the
        // round trip.
        writer.AddByte("InGameConditionType", (byte)conditionType);
        writer.AddByte("InGameConditionValue", (byte)conditionValue);
        writer.AddBool("CameraRotateLock", cameraRotateLock);
        writer.AddBool("StageMissionRunStart", stageMissionRunStart);
    }
}
