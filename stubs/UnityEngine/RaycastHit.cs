// Stand-in for Unity's RaycastHit: what Physics.Raycast reports about a hit collider.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Collider m_Collider;

		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get { return m_Collider; } }

		// The hit body's transform: its Rigidbody's when it has one, as in Unity.
		public Transform transform
		{
			get
			{
				if (m_Collider == null)
					return null;
				Rigidbody rb = m_Collider.attachedRigidbody;
				return rb != null ? rb.transform : m_Collider.transform;
			}
		}
	}
}
