using UnityEngine;

// Tweens the local position's x
public class STweenPositionX : STweenFloat
{
	protected override void Apply()
	{
		Vector3 v = transform.localPosition;
		v.x = m_Value.Value;
		transform.localPosition = v;
	}
}
