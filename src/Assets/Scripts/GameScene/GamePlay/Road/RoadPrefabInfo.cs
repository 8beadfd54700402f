/*
 * Exposes a prefab's serialized waypoints and initializes them in Awake, so they are ready before
 * later readers use them.
 */
using UnityEngine;

public class RoadPrefabInfo : MonoBehaviour
{
	[SerializeField]
	protected RoadWaypointInfo m_Waypoints;
	public RoadWaypointInfo roadWaypointInfo { get { return m_Waypoints; } }

	protected virtual void Awake()
	{
		m_Waypoints.Init();
	}
}
