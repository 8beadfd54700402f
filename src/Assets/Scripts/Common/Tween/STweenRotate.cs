using UnityEngine;

// Tweens the local rotation (euler angles; a loop of 0..-360 on z spins)
public class STweenRotate : STween
{
	[SerializeField] protected Vector3 from = Vector3.zero;
	[SerializeField] protected Vector3 to = new Vector3(0f, 0f, -360f);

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
		transform.localEulerAngles = m_Value.Value;
	}
}
