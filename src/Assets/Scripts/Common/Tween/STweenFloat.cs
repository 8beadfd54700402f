using UnityEngine;

// Base of the one-axis tweens: a float from `from` to `to`, applied to one axis by the subclass
public abstract class STweenFloat : STween
{
	[SerializeField] protected float from = 0f;
	[SerializeField] protected float to = 0f;

	protected TweenLerp<float> m_Value;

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
}
