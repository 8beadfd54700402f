/*
 * Runtime form of the condition trigger, filled by Deserialize from the keys
 * MapObjectConditionTriggerPrefab writes, or partly by Initialize in code. Skill types stay as raw
 * ints in DetailTypeList, and every value is exposed read-only.
 */
using System.Collections.Generic;

public class MapObjectConditionTriggerPrefabData : MapObjectPrefabData
{
    bool energyReduceStop;
    InGameConditionType conditionType;
    InGameConditionValue conditionValue;
    List<int> detailTypeList;

    bool cameraRotateLock;
    bool stageMissionRunStart;

    public bool EnergyReduceStop
    {
        get { return energyReduceStop; }
    }
    
    public InGameConditionType ConditionType
    {
        get
        {
            return conditionType;
        }
    }

    public InGameConditionValue ConditionValue
    {
        get
        {
            return conditionValue;
        }
    }

    public List<int> DetailTypeList
    {
        get
        {
            return detailTypeList;
        }
    }

    public bool CameraRotateLock
    {
        get
        {
            return cameraRotateLock;
        }
    }

    public bool StageMissionRunStart
    {
        get
        {
            return stageMissionRunStart;
        }
    }

    /// <summary>
    /// Sets only the condition and the skill list; the energy, camera and mission flags keep their
    /// current values. The list reference is stored as given, not copied.
    /// </summary>
    public void Initialize(InGameConditionType conditionType, InGameConditionValue conditionValue, List<int> offSkillTypes)
    {
        this.conditionType = conditionType;
        this.conditionValue = conditionValue;
        this.detailTypeList = offSkillTypes;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);

        // A fresh list on each load, so repeated Deserialize calls do not append to old entries.
        detailTypeList = new List<int>();

        reader.OpenNode("TypeDetailList");
        // One int per child; with no skill types written the loop runs zero times and the list
        // stays empty.
        for (int i = 0; i < reader.GetChildCount(); ++i)
        {
            detailTypeList.Add(reader.GetInt("DetailTypeId"));
        }
        reader.CloseNode();

        energyReduceStop = reader.GetBool("EnergyReduceStop");
        // The bytes are cast straight back to the enums, matching the byte narrowing on write.
        conditionType = (InGameConditionType)reader.GetByte("InGameConditionType");
        conditionValue = (InGameConditionValue)reader.GetByte("InGameConditionValue");

        cameraRotateLock = reader.GetBool("CameraRotateLock");
        stageMissionRunStart = reader.GetBool("StageMissionRunStart");
    }
}
