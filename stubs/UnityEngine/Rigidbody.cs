// Stand-in for Unity's Rigidbody: keeps its state. There is no solver, so gravity is not applied (it would sink
// bodies through the floor); a non-kinematic, awake body moves by its velocity each fixed step.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		[SerializeField] bool m_IsKinematic;
		Vector3 m_Velocity;
		bool sleeping;

		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; sleeping = false; } }
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }

		public void Sleep()
		{
			sleeping = true;
			m_Velocity = Vector3.zero;
		}

		public void WakeUp() { sleeping = false; }

		internal void Step(float dt)
		{
			if (!m_IsKinematic && !sleeping && m_Velocity != Vector3.zero)
				transform.position += m_Velocity * dt;
		}
	}
}
