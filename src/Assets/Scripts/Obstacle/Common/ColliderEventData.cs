using UnityEngine;

// One contact reported by a ColliderEvent: the other collider, and the collision for collision events
public class ColliderEventData
{
	public ColliderEventType eventType;
	public Collider collider;
	public Collision collision;

	public ColliderEventData(ColliderEventType eventType, Collider collider, Collision collision)
	{
		this.eventType = eventType;
		this.collider = collider;
		this.collision = collision;
	}
}
