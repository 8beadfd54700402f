/*========================================================
* LumberingRush
* $Id: $
* Created Date: 10/23/2014 3:25:11 PM
* Description: HR MP 배율 이벤트 아이템 객체 제어 클래스.
*=======================================================*/
using UnityEngine;

public class MapObjectMultiplierPrefabData : MapObjectPrefabData
{
    // NPC 이동 속도 배율
    private float m_Velocity = 10.0f;

    // NPC 스탑 여부
    private bool m_Stop = true;

    // NPC Follow Line
    private eLineType m_FollowLine;

    // NPC MoveType
    private eMultipleMoveType m_MoveType;

    // NPC Type
    private NpcType m_NPC_Type;

    // 돌아가는가?
    private bool m_IsReverse;

    //Path를 따라 회전해속 이동하는지
    private bool m_IsRotThroughPath;

    /// <summary>
    /// The tweener is only created when Spawn runs with the Run move type. It stays null otherwise,
    /// so Start and Update skip path movement.
    /// </summary>
    private PathTweener tweener;

    public MapObjectMultiplierPrefabData()
    {

    }

    public override void Spawn()
    {
        // base.Spawn pulls the prefab from the pool and sets mapObject; if that failed, the method
        // returns before any NPC setup.
        base.Spawn();

        if (this.mapObject == null)
            return;

        // Without a parent road there are no waypoints to follow, so the move type is forced to
        // Idle. This overwrites the deserialized value, so later spawns of this data also stay
        // Idle.
        if (this.parentRoadObjects.parentRoad == null)
        {
            this.m_MoveType = eMultipleMoveType.Idle;
        }

        if (m_MoveType == eMultipleMoveType.Run)
        {
            InitializeFromRoadWaypointInfo(this.parentRoadObjects.parentRoad);
        }

        MultiplierHelperItem cachedComponent = this.mapObject as MultiplierHelperItem;
        if (cachedComponent != null)
        {
            // setNpcData runs before OnPostSpawnEnable, so the item already has its line, move
            // type and NPC type when it enables.
            cachedComponent.setNpcData(m_FollowLine, m_MoveType, m_NPC_Type);
            cachedComponent.OnPostSpawnEnable();
        }
    }

    public void Stop()
    {
        m_Stop = true;
    }

    public void Start()
    {
        m_Stop = false;

        if (this.tweener != null)
        {
            // The tweener time is recomputed from the current world position, so the motion
            // resumes from where the object actually stands.
            this.tweener.SetTime(this.tweener.CalcTimeFromPos(this.worldPosition));
        }
    }

    public override bool Update(float deltaTime)
    {
        base.Update(deltaTime);

        // While stopped, Update returns false and the tweener is not advanced; the base result is
        // ignored.
        if (m_Stop)
        {
            return false;
        }

        if (this.tweener != null)
        {
            this.tweener.UpdatePosition(deltaTime);
        }

        return true;
    }

    void InitializeFromRoadWaypointInfo(RoadInfoBase roadInfo)
    {
        this.tweener = new PathTweener();

        TwoSideRoadInfo twoSideRoadInfo = roadInfo as TwoSideRoadInfo;
        if (twoSideRoadInfo != null)
        {
            // On a two-side road, a Center line uses this road's own waypoints and any other line
            // uses the next waypoint's set. Other road types always use their own waypoints.
            if (twoSideRoadInfo.LineType == eLineType.Center)
                this.tweener.SetWaypoints(roadInfo.roadPrefabInfo.roadWaypointInfo.GetWaypoints(this.m_FollowLine, false), m_IsReverse);
            else
                this.tweener.SetWaypoints(twoSideRoadInfo.GetNextWaypoint().GetWaypoints(this.m_FollowLine, false), m_IsReverse);
        }
        else
            this.tweener.SetWaypoints(roadInfo.roadPrefabInfo.roadWaypointInfo.GetWaypoints(this.m_FollowLine, false), m_IsReverse);

        this.tweener.OnUpdatePosition = UpdatePosition;

        // Duration is path length divided by speed. For example, a 50-unit path at velocity 10
        // takes 5 seconds.
        this.tweener.duration = this.tweener.distance / this.m_Velocity;
    }

    void UpdatePosition(Vector3 pos, Vector3 lookAtP, float deltaTime)
    {
        // The position is set first, so the forward vector below is measured from the new position
        // to the look-at point, and the current up vector is kept.
        SetWorldPosition(pos);

        if (m_IsRotThroughPath)
        {
            Vector3 up = worldRotation * Vector3.up;

            Vector3 forward = lookAtP - this.worldPosition;

            Quaternion rot = Quaternion.LookRotation(forward, up);

            SetWorldRotation(rot);
        }
    }

    protected override void Deserialize( SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);

        // The keys and byte casts match MapObjectMultiplierPrefab.Serialize, so the names and
        // their order must stay in step with it.
        this.m_MoveType = (eMultipleMoveType)reader.GetByte( "MoveType");
        this.m_NPC_Type = (NpcType)reader.GetByte( "NPCType");

        this.m_FollowLine = (eLineType)reader.GetByte("FollowLine");
        
        this.m_IsRotThroughPath = reader.GetBool( "RotThroughPath");

        this.m_Velocity = reader.GetFloat( "Velocity");
    }

    // 바라보이지 않게 되면 스폰 해제
    public override bool CheckSighOutOfCamera()
    {
        MultiplierHelperItem multiHelper = this.mapObject as MultiplierHelperItem;
        if (multiHelper == null)
            return base.CheckSighOutOfCamera();

        // While the helper item is flying off to die, it is never reported as out of sight, so the
        // manager keeps updating it.
        if (multiHelper.IsFlyDying == true)
            return false;

        return base.CheckSighOutOfCamera();
    }
}
