/*
 * Runtime path-following dynamic object. Deserialize builds and initializes one
 * FollowPathMoverHandleInfoData per child of "DynamicHandleInfos". After the base spawn, Spawn
 * hands the parent road to every handle so each builds its tweener over that road's waypoints.
 * Without parent road objects or a parent road, no tweener is built.
 */
using UnityEngine;

public class MapObjectFollowPathData : MapObjectDynamicData
{
    public FollowPathMoverHandleInfoData[] followPathTargetInfoData { get; set; }

    public override DynamicHandleInfoData[] GetHandleInfoDatas()
    {
        return followPathTargetInfoData;
    }

    private void InitializeFromRoadWaypointInfo(RoadInfoBase roadInfo)
    {
        for (int i = 0; i < followPathTargetInfoData.Length; i++)
        {
            followPathTargetInfoData[i].InitializeFromRoadWaypointInfo(roadInfo);
        }
    }

    public override void Spawn()
    {
        base.Spawn();

        if (null != parentRoadObjects)
        {
            var roadInfo = parentRoadObjects.parentRoad;
            if (null != roadInfo)
            {
                InitializeFromRoadWaypointInfo(roadInfo);
            }
        }
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        reader.OpenNode("DynamicHandleInfos");
        // The array is sized from the child count, which holds only the handles
        // MapObjectFollowPath.Serialize actually wrote; it skips null handles and handles without
        // a target.
        followPathTargetInfoData = new FollowPathMoverHandleInfoData[reader.GetChildCount()];
        for (int i = 0; i < reader.GetChildCount(); i++)
        {
            followPathTargetInfoData[i] = new FollowPathMoverHandleInfoData();
            DynamicHandleInfoData.Deserialize(reader, followPathTargetInfoData[i]);
            //////////////////////////////////////////////////////////////////////
            followPathTargetInfoData[i].Initialize();
        }
        reader.CloseNode();
    }

}
