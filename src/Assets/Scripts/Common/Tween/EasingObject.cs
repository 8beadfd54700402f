using UnityEngine;

// Easing curves over normalized time t (0..1); p1/p2 are the curve's own parameters where it has any
public static class EasingObject
{
	public delegate float EasingPosition(float t, float p1, float p2);

	public static float LinearEasing(float t, float p1, float p2)
	{
		return t;
	}

	public static float QuadEasingIn(float t, float p1, float p2)
	{
		return t * t;
	}

	public static float QuadEasingOut(float t, float p1, float p2)
	{
		return t * (2f - t);
	}

	public static float QuadEasingInOut(float t, float p1, float p2)
	{
		return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
	}

	public static float CircEasingOut(float t, float p1, float p2)
	{
		t -= 1f;
		return Mathf.Sqrt(1f - t * t);
	}

	public static float CircEasingInOut(float t, float p1, float p2)
	{
		t *= 2f;
		if (t < 1f)
		{
			return (1f - Mathf.Sqrt(1f - t * t)) * 0.5f;
		}
		t -= 2f;
		return (Mathf.Sqrt(1f - t * t) + 1f) * 0.5f;
	}

	// overshoots a little past the end, then settles
	public static float BackEasginOut(float t, float p1, float p2)
	{
		const float s = 1.70158f;
		t -= 1f;
		return t * t * ((s + 1f) * t + s) + 1f;
	}

	public static float ExpoEasingOut(float t, float p1, float p2)
	{
		return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
	}

	// p1: amplitude (at least 1), p2: period in normalized time (0.3 when not given)
	public static float ElasticEasginOut(float t, float p1, float p2)
	{
		if (t <= 0f || t >= 1f)
		{
			return t <= 0f ? 0f : 1f;
		}
		float p = p2 > 0f ? p2 : 0.3f;
		float a = p1;
		float s;
		if (a < 1f)
		{
			a = 1f;
			s = p / 4f;
		}
		else
		{
			s = p / (2f * Mathf.PI) * Mathf.Asin(1f / a);
		}
		return a * Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - s) * (2f * Mathf.PI) / p) + 1f;
	}

	public static float BounceEasingOut(float t, float p1, float p2)
	{
		if (t < 1f / 2.75f)
		{
			return 7.5625f * t * t;
		}
		if (t < 2f / 2.75f)
		{
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f)
		{
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
