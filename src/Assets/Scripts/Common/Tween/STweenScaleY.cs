using UnityEngine;

// Tweens the local scale's y
public class STweenScaleY : STween
{
	[SerializeField] protected float from = 0f;
	[SerializeField] protected float to = 1f;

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
		Vector3 s = transform.localScale;
		s.y = m_Value.Value;
		transform.localScale = s;
	}
}
