using UnityEngine;

// Tweens the local scale's x
public class STweenScaleX : STweenFloat
{
	public STweenScaleX()
	{
		to = 1f;
	}

	protected override void Apply()
	{
		Vector3 v = transform.localScale;
		v.x = m_Value.Value;
		transform.localScale = v;
	}
}
