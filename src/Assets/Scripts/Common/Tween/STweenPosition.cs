using UnityEngine;

// Tweens the local position
public class STweenPosition : STween
{
	[SerializeField] protected Vector3 from = Vector3.zero;
	[SerializeField] protected Vector3 to = Vector3.zero;

	TweenLerp<Vector3> m_Value;

	// the position the tween is at (its start before the first Begin)
	public Vector3 Value
	{
		get { return m_Value == null ? from : m_Value.Value; }
	}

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
		transform.localPosition = m_Value.Value;
	}
}
