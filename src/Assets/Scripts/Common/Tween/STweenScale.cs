using UnityEngine;

// Tweens the local scale
public class STweenScale : STween
{
	[SerializeField] protected Vector3 from = Vector3.zero;
	[SerializeField] protected Vector3 to = Vector3.one;

	TweenLerp<Vector3> m_Value;

	public void Begin(Vector3 from, Vector3 to, SimpleTweener.EasingType type)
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
		transform.localScale = m_Value.Value;
	}
}
