/*
 * Editor-side handle info for a mover. After the base fields it writes the destination transform's
 * local position as "Position" and the speed as "Velocity", for MoverHandleInfoData to read.
 */
using UnityEngine;
using System;

[Serializable]
public class MoverHandleInfo : DynamicHandleInfo
{
    [SerializeField]
    private float m_Velocity = 10f;
    [SerializeField]
    private Transform m_DestTransform;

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

    private Vector3 m_MoveDeltaValue;
    private Vector3 m_OriginalPosition;
    private bool m_Stop = true;
    public bool isStop
    {
        get { return m_Stop; }
    }
    
    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);
        // m_DestTransform must be assigned before saving, since its local position is read here.
        writer.AddVector3("Position", m_DestTransform.localPosition);
        writer.AddFloat("Velocity", m_Velocity);
    }
}
