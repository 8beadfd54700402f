using UnityEngine;

// Tweens the local position's y
public class STweenPositionY : STween
{
	[SerializeField] protected float from = 0f;
	[SerializeField] protected float to = 0f;

	TweenLerp<float> m_Value;

	public void Begin(float from, float to, SimpleTweener.EasingType type)
	{
		this.from = from;
		this.to = to;
		easingType = type;
		Begin();
	}

	protected override void CreateTween(SimpleTweener tweener, bool reverse)
	{
		m_Value = reverse ? tweener.CreateTween(to, from) : tweener.CreateTween(from, to);
	}

	protected override void Apply()
	{
		Vector3 p = transform.localPosition;
		p.y = m_Value.Value;
		transform.localPosition = p;
	}
}
