/*
 * Runtime side of one path-following handle. Deserialize reads the destination, speed, road line
 * and direction flags. InitializeFromRoadWaypointInfo then builds a PathTweener over that road
 * line's waypoints and places it at the handle's current position. Each Update while enabled
 * advances the tweener, which calls back UpdatePosition to move the handle target and, if the flag
 * is set, turn it along the path. m_Stop starts true, so nothing moves until OnEnableHandleObject
 * clears it. Reaching the destination disables the handle again.
 */
using UnityEngine;

public class FollowPathMoverHandleInfoData : DynamicHandleInfoData
{
    private eLineType           m_FollowLine;
    private bool                m_IsReverse = true;
    private bool                m_IsRotThroughPath = false;
    private float               m_Velocity = 10f;
    private Vector3             m_DestLocalPosition;
    private Vector3             m_DestWorldPosition;
    private PathTweener         tweener;

    private bool                m_Stop = true;

    public override void SetWorldTransform(Quaternion rot, Vector3 pos)
    {
        base.SetWorldTransform(rot, pos);
        // The destination is stored in local space and mapped with the same parent rotation and
        // position as the handle, so Update can compare world positions; e.g. identity rotation,
        // pos (0,0,100) and local (0,0,20) give (0,0,120).
        m_DestWorldPosition = rot * m_DestLocalPosition + pos;

        Vector3 tempPos = new Vector3(); 
        Quaternion tempRot = new Quaternion();     
        GetWorldTransform(out tempPos, out tempRot);
    }

    public override void OnDisableHandleObject()
    {
        base.OnDisableHandleObject();

        m_Stop = true;
    }

    public override void OnEnableHandleObject()
    {   
        m_Stop = false;
        base.OnEnableHandleObject();
    }

    public void InitializeFromRoadWaypointInfo(RoadInfoBase roadInfo)
    {
        tweener = new PathTweener();

        tweener.SetWaypoints(roadInfo.roadPrefabInfo.roadWaypointInfo.GetWaypoints(m_FollowLine, false), m_IsReverse);

        tweener.OnUpdatePosition = UpdatePosition;

        // Duration comes from speed: a path 200 units long at velocity 10 takes 20 seconds.
        tweener.duration = (tweener.distance / m_Velocity);

        // Seeks the tweener to the time matching the handle's current world position, so motion
        // continues from there instead of from the path's first waypoint.
        float resultTime = tweener.CalcTimeFromPos(GetWorldPosition());
        tweener.SetTime(resultTime);
    }
    
    public override bool Update(float deltaTime)
    {
        if (true == m_Stop)
        {
            return false;
        }

        if (null != tweener)
        {
            tweener.UpdatePosition(deltaTime);
        }

        // Arrival means within 0.5 units of the destination. Disabling sets m_Stop, so every later
        // Update returns false at once until the handle is enabled again.
        if (Vector3.Distance(handleTarget.worldPosition, m_DestWorldPosition) < 0.5f)
        {
            OnDisableHandleObject();
            return false;
        }

        return true;
    }

    private void UpdatePosition(Vector3 pos, Vector3 lookAtP, float deltaTime)
    {
        handleTarget.SetWorldPosition(pos);

        if (true == m_IsRotThroughPath)
        {
            Vector3 upDir = handleTarget.worldRotation * Vector3.up;
            // When reversed, the look direction is negated to point away from lookAtP. The
            // target's current up vector is passed as the up hint, so its roll is kept.
            Vector3 dir = m_IsReverse ? -(lookAtP - handleTarget.worldPosition) : (lookAtP - handleTarget.worldPosition);
            Quaternion q = Quaternion.LookRotation(dir, upDir);
            handleTarget.SetWorldRotation(q);
        }
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        m_DestLocalPosition = reader.GetVector3("Position");
        m_Velocity = reader.GetFloat("Velocity");
        //////////////////////////////////////////////////////////////////////
        m_FollowLine = (eLineType)reader.GetByte("FollowLine");
        m_IsReverse = reader.GetBool("Reverse");
        m_IsRotThroughPath = reader.GetBool("RotToroughPath");

    }

}
