/*
 * Prefab data for a forked road: left and right waypoint sets, initialized in Awake and read by
 * TwoSideRoadInfo.GetNextWaypoint, plus the DieDirection shown on a crash.
 */
using UnityEngine;

public class TwosideRoadPrefabInfo : RoadPrefabInfo
{
	[SerializeField] protected RoadWaypointInfo m_LeftWaypoints;
	[SerializeField] protected RoadWaypointInfo m_RightWaypoints;
	
	[SerializeField] private DieDirection m_DieDirection;
	
	public RoadWaypointInfo roadLeftWaypointInfo
	{
		get 
		{
			return m_LeftWaypoints;
		}
	}
	
	public RoadWaypointInfo roadRightWaypointInfo
	{
		get 
		{
			return m_RightWaypoints;
		}
	}
	
	public DieDirection dieDirection
	{
		get
		{
			return m_DieDirection;
		}
	}

	protected override void Awake ()
	{
		base.Awake ();

		if (m_LeftWaypoints != null)
		{
			m_LeftWaypoints.Init();
		}

		if (m_RightWaypoints != null)
		{
			m_RightWaypoints.Init();
		}

		// A missing DieDirection only logs a warning; TwoSideRoadInfo then raises CrashObstacle
		// instead.
		if(null == m_DieDirection)
		{
			CommonDebugLog.LogWarning("[TwosideRoadPrefabInfo] - Need DieDirection");
		}
	}
}
