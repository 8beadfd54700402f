/*
 * Editor-side data for a path-following dynamic object. Each FollowPathMoverHandleInfo holds the
 * road line, direction, rotation flag, speed and destination transform that
 * FollowPathMoverHandleInfoData reads back. MapObjectFollowPath writes every valid handle info
 * under "DynamicHandleInfos".
 */
using UnityEngine;
using System;

[Serializable]
public class FollowPathMoverHandleInfo : DynamicHandleInfo
{
    [SerializeField]
    private eLineType               m_FollowLine;
    [SerializeField]
    private bool                    m_IsReverse = true;
    [SerializeField]
    private bool                    m_IsRotThroughPath = false;
    [SerializeField]
    private float                   m_Velocity = 10f;
    [SerializeField]
    private Transform               m_DestTransform;

    private RoadInfoBase            m_RoadInfo;
    private Vector3                 m_OriginalPosition;
    private float                   m_StartPerc;
    private float                   m_Duration;
    private float                   m_FullElapsedTime = 0;
    private bool                    m_Stop = true;

    public Transform destTransform
    {
        get { return m_DestTransform; }
        set { m_DestTransform = value; }
    }

    public float velocity
    {
        get { return m_Velocity; }
        set { m_Velocity = value; }
    }

    public bool isStop
    {
        get { return m_Stop; }
    }
    
    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        // The destination's local position is written, and the runtime side maps it to world space
        // through the handle's world transform; m_DestTransform must be assigned.
        writer.AddVector3("Position", m_DestTransform.localPosition);
        writer.AddFloat("Velocity", m_Velocity);
        //////////////////////////////////////////////////////////////////////
        writer.AddByte("FollowLine", (byte)m_FollowLine);
        writer.AddBool("Reverse", m_IsReverse);
        writer.AddBool("RotToroughPath", m_IsRotThroughPath);
    }
}

public class MapObjectFollowPath : MapObjectDynamic
{
    [SerializeField]
    private FollowPathMoverHandleInfo[] m_HandleInfos;
    
    public FollowPathMoverHandleInfo[] followPathTargetInfo
    {
        get { return m_HandleInfos; }
        set { m_HandleInfos = value; }
    }

    public override DynamicHandleInfo[] GetHandleInfos()
    {
        return m_HandleInfos;
    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectFollowPath_ID;
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        writer.CreateNode("DynamicHandleInfos");
        foreach (var item in m_HandleInfos)
        {
            // Null handles and handles without a target are skipped, so the runtime child count
            // covers only the handles actually written.
            if (null == item || null == item.handleTarget)
            {
                continue;
            }
            DynamicHandleInfo.Serialize(writer, item);
        }
        writer.CloseNode();
    }
}
