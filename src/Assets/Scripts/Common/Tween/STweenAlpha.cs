using UnityEngine;
using UnityEngine.UI;

// Tweens the alpha of the object's CanvasGroup, else of its uGUI Graphic
public class STweenAlpha : STween
{
	[SerializeField] protected float from = 0f;
	[SerializeField] protected float to = 1f;

	TweenLerp<float> m_Value;

	public void Begin(float from, float to, SimpleTweener.EasingType type = SimpleTweener.EasingType.LinearEasing)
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
		float a = m_Value.Value;
		CanvasGroup group = GetComponent<CanvasGroup>();
		if (group != null)
		{
			group.alpha = a;
			return;
		}
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null)
		{
			Color c = graphic.color;
			c.a = a;
			graphic.color = c;
		}
	}
}
