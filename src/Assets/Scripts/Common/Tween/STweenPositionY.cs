using UnityEngine;

// Tweens the local position's y
public class STweenPositionY : STweenFloat
{
	protected override void Apply()
	{
		Vector3 v = transform.localPosition;
		v.y = m_Value.Value;
		transform.localPosition = v;
	}
}
