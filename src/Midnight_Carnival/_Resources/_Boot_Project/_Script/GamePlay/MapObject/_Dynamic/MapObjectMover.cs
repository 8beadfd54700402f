/*
 * Editor-side dynamic object holding mover handle infos, which also runs in edit mode. Serialize
 * writes them inside a "DynamicHandleInfos" node after the base fields, skipping entries that are
 * null or have no handle target.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MapObjectMover : MapObjectDynamic
{
    [SerializeField]
    MoverHandleInfo[] m_MoverTargetsInfo;

    public MoverHandleInfo[] moverTargetsInfo
    {
        get { return m_MoverTargetsInfo; }
        set { m_MoverTargetsInfo = value;}
    }

    public override DynamicHandleInfo[] GetHandleInfos()
    {
        return this.m_MoverTargetsInfo;
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectMover_ID;
    }

    protected override void Serialize( SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        writer.CreateNode("DynamicHandleInfos");
        foreach (DynamicHandleInfo info in m_MoverTargetsInfo)
        {
            // Skipped entries make the written child count smaller than the array length.
            if (info == null || info.handleTarget == null)
                continue;

            DynamicHandleInfo.Serialize(writer, info);
        }
        writer.CloseNode();
    }
}
