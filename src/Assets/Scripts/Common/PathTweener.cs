/*
 * Moves a point along a line of waypoints at constant speed, turning elapsed time into a position.
 * SetWaypoints stores the points, optionally reversed, adds up their flat (XZ) segment lengths and
 * derives duration from baseSpeed. UpdatePosition or SetTime then advance elapsed, map it to a
 * distance along the path, find the segment with FindWaypointIndex and interpolate within it. Each
 * step reports the position and a look-at point through OnUpdatePosition, and OnPathCompleted is
 * raised at the end. CalcTimeFromPos runs the mapping backwards, from a world point to a time on
 * the path.
 */
using UnityEngine;
using System;

/// <summary>
/// Simple Tweener class, for Path
/// 
/// 점을 이동하므로 각 점은 distance를 가진다.
/// [0] distance is ignored, because init_position.
/// 
/// </summary>
public class PathTweener
{
	/// <summary>
	/// Each entry's distance is the length of the segment ending at it, so entry 0 has no segment;
	/// SetWaypoints must run before any position call.
	/// </summary>
	private WAYPOINT[]	waypoints;
	public float		duration { get; set; }
	public float		elapsed { get; private set; }
	public float		distance { get; private set; }
	public float		baseSpeed { get; set; }

	// optional time scale
	public float		timeScale { get; set; }

	// face to next waypoints or interpolated view
	public bool lookWaypoint { get; set; }

	[Flags]
	public enum Axis
	{
		None	= 0,
		X		= (1 << 0),
		Y		= (1 << 1),
		Z		= (1 << 2),
		W		= (1 << 3),
	};

	public struct  WAYPOINT
	{
		public float distance;
		public Vector3 pos; // world point

		// distance..(|pos-prev.pos|)
		public WAYPOINT(Vector3 p)
		{
			distance = 0.0f;
			pos = p;
		}

		public WAYPOINT(Vector3 p, WAYPOINT prev)
		{
			pos = p;
            // The length ignores height, so speed and all timing are measured in the XZ plane
            // only.
            distance = VX0Z(pos - prev.pos).magnitude;
		}
	}

	public PathTweener()
	{
		waypoints = null;
		duration = 0.0f;
		elapsed = 0.0f;
		distance = 0.0f;
		baseSpeed = 10.0f;
		timeScale = 1.0f;
		lookWaypoint = false;
	}

	public void SetWaypoints(WAYPOINT[] waypts, bool reverse)
	{
		distance = 0;

		if(!reverse)
		{
			// Keeps the caller's array itself, so later edits to that array change the path.
			waypoints = waypts;
		}
		else
		{
            // array 뒤집어서. distance를 재구성.
			waypoints = new WAYPOINT[waypts.Length];

			for(int i=0; i<waypts.Length; i++)
				waypoints[i] = waypts[waypts.Length - i - 1];

            // Reversing leaves each segment length on the wrong end of its segment, so every
            // length shifts one slot right; walking downward reads each neighbour before it is
            // overwritten.
            for (int i = waypoints.Length - 1; i > 0; i--)
                waypoints[i].distance = waypoints[i - 1].distance;

			waypoints[0].distance = 0;

		}

		foreach(WAYPOINT p in waypoints)
			distance += p.distance;

        // 10 : speed ..!
		duration = distance / baseSpeed;
		elapsed = 0;
	}

	public float GetPercectOnPath()
	{
		return elapsed / duration;
	}

	public float CalcTimeFromPos(Vector3 srcPos)
	{
		float t;

		Vector3 v = VX0Z(srcPos - waypoints[0].pos);
		if(Mathf.Abs(v.x) <= 0.01f && Mathf.Abs(v.z) <= 0.01f)
			return 0.0f;
		
		Vector3 n = VX0Z(waypoints[1].pos - waypoints[0].pos);
		// A point behind the first waypoint, against the first segment's direction, counts as off
		// the path.
		if(Vector3.Dot(v, n) < 0.0f)
			return -1.0f; // not on path

		t = waypoints[0].distance;
		for(int i=1; i<waypoints.Length; i++)
		{
			v = VX0Z(srcPos - waypoints[i].pos);
			n = VX0Z(waypoints[i - 1].pos - waypoints[i].pos);
			// True while the point has not yet passed waypoint i. The time is then the length so
			// far plus the straight distance from the segment start, scaled to duration: with
			// segments of 10 and 10, duration 2, and a point 5 units into the second segment,
			// (10+5)/20*2 = 1.5.
			if(Vector3.Dot(v, n) >= 0.0f)
				return (t + VX0Z(srcPos - waypoints[i - 1].pos).magnitude) / distance * duration; // 0..duration

			t += waypoints[i].distance;
		}
		return -1.0f; // not on path
	}

	public bool IsFinished(float t)
	{
		if(t >= duration)
			return true;
		return false;
	}

	// abs t
	public Vector3 SetTime(float t)
	{
        elapsed = t;
		// A zero step re-evaluates the position at the new time and still fires the callbacks.
		return UpdatePosition(0.0f);
	}

	// deltaTime
	public Vector3 UpdatePosition(float deltaTime)
	{
		Vector3 pos = UpdateTweenPosition(deltaTime);

		// Because elapsed is clamped to duration, this fires on every call once the end is
		// reached, not only once.
		if(elapsed >= duration)
		{
			if(OnPathCompleted != null)
				OnPathCompleted();
		}
		return pos;
	}

	public float GetLastWaypointsHeight()
	{
		if(waypoints == null || waypoints.Length == 0)
		{
			return 0f;
		}

		return waypoints[waypoints.Length-1].pos.y;
	}

	public float GetFirstWaypointsHeight()
	{
		if(waypoints == null || waypoints.Length == 0)
		{
			return 0f;
		}
		
		return waypoints[0].pos.y;
	}

    static Vector3 VX0Z(Vector3 v)
    {
        v.y = 0f;
        return v;
    }
            
    /// <summary>
    /// Needs at least two waypoints. With segments 4 and 6 and dist 7, the first check fails and
    /// dist becomes 3, then index 2 is returned with dist 3. Past the total length it clamps to the
    /// end of the last segment.
    /// </summary>
    int FindWaypointIndex(ref float dist)
    {
        // path length dist (0..PathLength)
        // returns index and leftover of dist

        for (int i = 1; i < waypoints.Length; i++)
        {
            if (dist <= waypoints[i].distance)
                return i;

            dist -= waypoints[i].distance;
        }

        dist = waypoints[waypoints.Length - 1].distance;
        return waypoints.Length - 1;
    }


    public delegate void UpdatePositionDelegate(Vector3 pos, Vector3 lookAtP, float deltaTime);
    public UpdatePositionDelegate OnUpdatePosition;

    public Action OnPathCompleted;

    Vector3 UpdateTweenPosition(float deltaTime)
    {
        int i = 0;
        float len_in_path = 0;
        float t_on_waypoint = 0;

        Vector3 prevP, currP, nextP;
        prevP = currP = nextP = Vector3.zero;

        // adjust deltaTime
        deltaTime *= timeScale;
        // timeScale scales both the advance and the deltaTime later passed to OnUpdatePosition.
        elapsed += deltaTime;

        // compute tween
        if (elapsed >= duration)
        {
            len_in_path = distance; // deltaTime = 0.0
            elapsed = duration;
        }
        else
        {
            len_in_path = distance * elapsed / (duration);
        }

        i = FindWaypointIndex(ref len_in_path);
        // Fraction from 0 to 1 along segment i. The interpolation is in full 3D, so height blends
        // between waypoints even though lengths ignore it.
        t_on_waypoint = len_in_path / waypoints[i].distance;

        // interpolated
        currP = Vector3.Lerp(waypoints[i - 1].pos, waypoints[i].pos, t_on_waypoint);

        if (i <= 1)
        {
            // The first segment has no previous one, so the look-at point lies straight ahead
            // along it.
            nextP = currP + waypoints[i].pos - waypoints[i - 1].pos;
        }
        else
        {
            prevP = waypoints[i - 1].pos - waypoints[i - 2].pos;
            nextP = waypoints[i].pos - waypoints[i - 1].pos;

            if (lookWaypoint)
            {
                nextP = currP + nextP;
            }
            else
            {
                // Blending the previous and current segment directions makes the facing turn
                // gradually across the segment instead of snapping at each waypoint.
                nextP = currP + Vector3.Lerp(prevP, nextP, t_on_waypoint);
            }
        }

        if (OnUpdatePosition != null)
        {
            OnUpdatePosition(currP, nextP, deltaTime);
        }

        return currP;
    }           

}
