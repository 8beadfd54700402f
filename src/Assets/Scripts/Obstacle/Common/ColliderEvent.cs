using UnityEngine;

// Passes the trigger and collision messages of this object's collider to the registered listeners
public class ColliderEvent : MonoBehaviour
{
	OnColliderEvent m_Listeners;

	public void AddColliderEvent(OnColliderEvent listener)
	{
		m_Listeners += listener;
	}

	public void RemoveColliderEvent(OnColliderEvent listener)
	{
		m_Listeners -= listener;
	}

	void Raise(ColliderEventType type, Collider other, Collision collision)
	{
		if (m_Listeners != null)
		{
			m_Listeners(new ColliderEventData(type, other, collision));
		}
	}

	void OnTriggerEnter(Collider other)
	{
		Raise(ColliderEventType.TriggerEnter, other, null);
	}

	void OnTriggerExit(Collider other)
	{
		Raise(ColliderEventType.TriggerExit, other, null);
	}

	void OnCollisionEnter(Collision collision)
	{
		Raise(ColliderEventType.CollisionEnter, collision.collider, collision);
	}

	void OnCollisionExit(Collision collision)
	{
		Raise(ColliderEventType.CollisionExit, collision.collider, collision);
	}
}
