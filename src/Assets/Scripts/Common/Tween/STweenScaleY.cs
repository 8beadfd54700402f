using UnityEngine;

// Tweens the local scale's y
public class STweenScaleY : STweenFloat
{
	public STweenScaleY()
	{
		to = 1f;
	}

	protected override void Apply()
	{
		Vector3 v = transform.localScale;
		v.y = m_Value.Value;
		transform.localScale = v;
	}
}
