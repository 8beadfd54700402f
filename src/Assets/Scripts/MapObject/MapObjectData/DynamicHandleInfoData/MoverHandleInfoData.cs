/*
 * Moves a handle target toward a destination stored relative to the target's placement, at a
 * configured speed. Deserialize reads the local destination and velocity, SetWorldTransform places
 * the target and fixes the world destination, OnEnableHandleObject starts motion, and Update steps
 * it each frame until close, then snaps and stops. isStop makes enable and disable each take
 * effect once per run.
 */
using UnityEngine;

public class MoverHandleInfoData : DynamicHandleInfoData
{
    private Vector3 m_DestLocalPosition;
    private Vector3 m_DestWorldPosition;

    private float   m_Velocity = 10f;

    private Vector3 m_MoveDeltaValue;
    public bool     isStop { get; private set; }

    public override void SetWorldTransform(Quaternion rot, Vector3 pos)
    {
        if (null != handleTarget)
        {
            handleTarget.SetWorldTransform(rot, pos);
            // Local offset rotated and shifted by the placement; local (0,0,5), identity rotation,
            // pos (1,0,0) gives (1,0,5).
            m_DestWorldPosition = rot * m_DestLocalPosition + pos;

            m_MoveDeltaValue = m_DestWorldPosition - handleTarget.worldPosition;
            // Only the magnitude is used later, so speed is m_Velocity, or zero when the
            // destination equals the current position.
            m_MoveDeltaValue = m_MoveDeltaValue.normalized * m_Velocity;
        }
    }

    public override void Initialize()
    {
        base.Initialize();
        isStop = true;
    }

    private void ResetInfo()
    {
        isStop = true;
    }

    public override void OnDisableHandleObject()
    {
        if (true == isStop)
        {
            return;
        }

        base.OnDisableHandleObject();
        isStop = true;
    }

    public override void OnEnableHandleObject()
    {
        if (false == isStop)
        {
            return;
        }

        isStop = false;
        base.OnEnableHandleObject();
    }

    public override bool Update(float deltaTime)
    {
        if (true == isStop)
        {
            return false;
        }

        Vector3 dPos = Vector3.MoveTowards(handleTarget.worldPosition, m_DestWorldPosition, m_MoveDeltaValue.magnitude * deltaTime);
        handleTarget.SetWorldPosition(dPos);

        float distX = m_DestWorldPosition.x - handleTarget.worldPosition.x;
        float distZ = m_DestWorldPosition.z - handleTarget.worldPosition.z;
        // Squared horizontal distance, ignoring height; below 0.25 means within 0.5 units.
        float dist = distX * distX + distZ * distZ;
        if (dist < 0.25f)
        {
            handleTarget.SetWorldPosition(m_DestWorldPosition);
            // isStop is still false here, so the base disable runs and later Updates return early.
            OnDisableHandleObject();
            return false;
        }

        return true;
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        m_DestLocalPosition = reader.GetVector3("Position");
        m_Velocity = reader.GetFloat("Velocity");
    }
}
