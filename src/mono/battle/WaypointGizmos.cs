/*
 * Draws the world positions of all descendant transforms as a path gizmo: lines between
 * neighbours, spheres on inner points and boxes at both ends. Positions are cached; refresh
 * rebuilds them once, and update rebuilds them on every draw.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaypointGizmos : MonoBehaviour
{
	public bool update = false;
	public bool refresh = false;
	
	public Color lineColor = Color.white;
	public Color edgeColor = Color.magenta;
	
	List<Vector3> m_wayPoints;

	void OnDrawGizmos() 
	{
		if (m_wayPoints == null || refresh || update)
		{
			refresh = false;
			var list = gameObject.GetComponentsInChildren<Transform>();
			m_wayPoints = new List<Vector3>();
			foreach (var pos in list)
			{
				if (pos != transform)
					m_wayPoints.Add(pos.position);
			}
		}

		// 대강 캐릭터 뛰는 모양
		Gizmos.color = lineColor;
		// Four points give three lines, with spheres at indices 1 and 2.
		for (int i = 1; i < m_wayPoints.Count; ++i)
		{
			Gizmos.DrawLine(m_wayPoints[i-1], m_wayPoints[i]);
			if (i < m_wayPoints.Count - 1)
				Gizmos.DrawWireSphere(m_wayPoints[i], 0.5f);
		}

		if (m_wayPoints.Count > 1)
		{
			Gizmos.color = edgeColor;
			Gizmos.DrawWireCube(m_wayPoints[0], Vector3.one);
			Gizmos.DrawWireCube(m_wayPoints[m_wayPoints.Count-1], new Vector3(0.7f,0.7f,0.7f));
		}
	}
}
