/*
 * Pairs a runtime data class with an editor component for a dynamic object that drives a set of
 * handle targets. The component writes its targets under a "DynamicHandleInfos" node after the
 * dynamic base data. The data class reads that node back into one handle-data entry per child and
 * marks each target as dynamic. It then exposes the array to MapObjectDynamicData, which runs the
 * shared trigger and update logic.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using System;

public class DynamicAniHandleInfoData : DynamicHandleInfoData
{
}


public class MapObjectDynamicAniData : MapObjectDynamicData
{
    public DynamicAniHandleInfoData[] dynamicAniTargetsInfoData { get; set; }

    public override DynamicHandleInfoData[] GetHandleInfoDatas()
    {
        return dynamicAniTargetsInfoData;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        reader.OpenNode("DynamicHandleInfos");
        // The array is sized by the child count, so it holds exactly the entries the writer
        // emitted; an empty node gives a zero-length array, not null.
        dynamicAniTargetsInfoData = new DynamicAniHandleInfoData[reader.GetChildCount()];
        for (int i = 0; i < reader.GetChildCount(); ++i)
        {
            dynamicAniTargetsInfoData[i] = new DynamicAniHandleInfoData();
            DynamicHandleInfoData.Deserialize(reader, dynamicAniTargetsInfoData[i]);
            dynamicAniTargetsInfoData[i].Initialize();
        }
        reader.CloseNode();
    }
}



[Serializable]
public class DynamicAniHandleInfo : DynamicHandleInfo
{
}

public class MapObjectDynamicAni : MapObjectDynamic
{
    [SerializeField]
    private DynamicAniHandleInfo[] m_DynamicAniTargetsInfo;

    public DynamicAniHandleInfo[] dynamicAniTargetsInfo
    { get { return m_DynamicAniTargetsInfo; } set { m_DynamicAniTargetsInfo = value; } }

    public override DynamicHandleInfo[] GetHandleInfos()
    {
        return m_DynamicAniTargetsInfo;
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectDynamicAni_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        writer.CreateNode("DynamicHandleInfos");

        foreach (DynamicHandleInfo info in m_DynamicAniTargetsInfo)
        {
            // Entries without a target are not written, so the loaded array can be shorter than
            // the inspector array.
            if (info == null || info.handleTarget == null)
                continue;

            DynamicHandleInfo.Serialize(writer, info);
        }

        writer.CloseNode();
    }
}
