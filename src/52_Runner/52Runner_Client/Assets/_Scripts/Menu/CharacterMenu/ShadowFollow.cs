using UnityEngine;

// Keeps a ground shadow under a moving bone: follows the target on x/z, stays at its own height
public class ShadowFollow : MonoBehaviour
{
	Transform m_Target;

	public void SetTransform(Transform target)
	{
		m_Target = target;
	}

	void LateUpdate()
	{
		if (m_Target == null)
		{
			return;
		}
		Vector3 pos = transform.position;
		pos.x = m_Target.position.x;
		pos.z = m_Target.position.z;
		transform.position = pos;
	}
}
