/*
 * Builds one waypoint array per lane from the local positions of each lane transform's children,
 * in child order. Init must run before GetWaypoints or EnumWaypoints. Those read the cached arrays
 * either as stored or mapped through the lane transform into world space.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class RoadWaypointInfo
{
	public Transform m_LeftWaypointTr;
	public Transform m_CenterWaypointTr;
	public Transform m_RightWaypointTr;

	private Dictionary<eLineType, PathTweener.WAYPOINT[]> waypoints;

	public void Init()
	{
		waypoints = new Dictionary<eLineType, PathTweener.WAYPOINT[]>();
		waypoints.Add(eLineType.Left, CreateWaypoints(m_LeftWaypointTr));
		waypoints.Add(eLineType.Center, CreateWaypoints(m_CenterWaypointTr));
		waypoints.Add(eLineType.Right, CreateWaypoints(m_RightWaypointTr));
	}

	private Transform GetTransform(eLineType type)
	{
		switch (type)
		{
			case eLineType.Left:	return m_LeftWaypointTr;
			case eLineType.Right:	return m_RightWaypointTr;
		}
		// Any lane other than Left or Right, None included, maps to the centre transform.
		return m_CenterWaypointTr;
	}

	public PathTweener.WAYPOINT[] GetWaypoints(eLineType type, bool localBased = true)
	{
		if (localBased)
		{
			// Hands back the cached array itself, so all callers share it.
			return waypoints[type];
		}
		
		var xform = GetTransform(type);
		PathTweener.WAYPOINT[] list = waypoints[type];
		PathTweener.WAYPOINT[] arr = new PathTweener.WAYPOINT[list.Length];
		for (int i = 0; i < list.Length; ++i)
		{
			arr[i] = list[i];
			// A local (0, 0, 5) under an unrotated, unscaled lane transform at (10, 0, 0) becomes
			// world (10, 0, 5).
			arr[i].pos = xform.TransformPoint(list[i].pos);
		}
		return arr;
	}
	
	/// <summary>
	/// As an iterator, it reads the lane transform only when enumeration runs, not when this is
	/// called.
	/// </summary>
	public IEnumerable<Vector3> EnumWaypoints(eLineType type, bool localBased = true)
	{
		if (localBased)
		{
			foreach (PathTweener.WAYPOINT wp in waypoints[type])
				yield return wp.pos;
		}
		else
		{
			var xform = GetTransform(type);
			foreach (PathTweener.WAYPOINT wp in waypoints[type])
				yield return xform.TransformPoint(wp.pos);
		}
	}
	
	private PathTweener.WAYPOINT[] CreateWaypoints(Transform wpgroup)
	{
		PathTweener.WAYPOINT[] arr = new PathTweener.WAYPOINT[wpgroup.childCount];
		// Each group needs at least one child, since GetChild(0) throws on an empty one; each
		// later waypoint is built with the one before it.
		arr[0] = new PathTweener.WAYPOINT(wpgroup.GetChild(0).localPosition);
		for (int i = 1; i < wpgroup.childCount; ++i)
		{
			arr[i] = new PathTweener.WAYPOINT(wpgroup.GetChild(i).localPosition, arr[i - 1]);
		}
		return arr;
	}
}
