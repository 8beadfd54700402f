using UnityEngine;

// Drives an eased 0..1 position over a duration; the owner calls Update each frame,
// TweenLerp values read the position, and the callback runs once at the end.
public class SimpleTweener
{
	public enum EasingType
	{
		LinearEasing,
		QuadEasingIn,
		QuadEasingOut,
		QuadEasingInOut,
		CircEasingOut,
		CircEasingInOut,
		BackEasginOut,
		ExpoEasingOut,
		ElasticEasginOut,
		BounceEasingOut,
	}

	public delegate void EasingComplete(object[] onCompleteParams);

	float m_Duration;
	float m_Elapsed;
	float m_Delay;
	float m_P1;
	float m_P2;
	EasingObject.EasingPosition m_Easing = EasingObject.LinearEasing;
	EasingComplete m_OnComplete;
	object[] m_Params;
	bool m_Completed = true;
	float m_Position;

	public bool Completed
	{
		get { return m_Completed; }
	}

	public bool Playing
	{
		get { return !m_Completed; }
	}

	// eased position, 0 at the start and 1 at the end (some curves overshoot)
	public float Position
	{
		get { return m_Position; }
	}

	// wait before the next run starts
	public void Delay(float delay)
	{
		m_Delay = delay;
	}

	public void Reset(float duration)
	{
		Reset(duration, EasingObject.LinearEasing, 0f, 0f, null, null);
	}

	public void Reset(float duration, EasingType type, EasingComplete onComplete = null, params object[] onCompleteParams)
	{
		Reset(duration, GetEasing(type), 0f, 0f, onComplete, onCompleteParams);
	}

	public void Reset(float duration, EasingObject.EasingPosition easing, EasingComplete onComplete = null, params object[] onCompleteParams)
	{
		Reset(duration, easing, 0f, 0f, onComplete, onCompleteParams);
	}

	public void Reset(float duration, EasingObject.EasingPosition easing, float p1, float p2, EasingComplete onComplete, params object[] onCompleteParams)
	{
		m_Duration = duration;
		m_Easing = easing;
		m_P1 = p1;
		m_P2 = p2;
		m_OnComplete = onComplete;
		m_Params = onCompleteParams;
		m_Elapsed = -m_Delay;
		m_Delay = 0f;
		m_Completed = false;
		m_Position = m_Easing(0f, m_P1, m_P2);
	}

	// swings around the start and back to it: amplitude scales the swing, period is in seconds
	public void Shake(float duration, float amplitude, float period, EasingComplete onComplete)
	{
		Reset(duration, ShakeEasing, amplitude, duration > 0f ? period / duration : 1f, onComplete);
	}

	static float ShakeEasing(float t, float amplitude, float period)
	{
		if (t >= 1f)
		{
			return 0f;
		}
		return amplitude * Mathf.Sin(2f * Mathf.PI * t / period) * (1f - t);
	}

	public void Update(float deltaTime)
	{
		if (m_Completed)
		{
			return;
		}
		m_Elapsed += deltaTime;
		if (m_Elapsed >= m_Duration)
		{
			ForceComplete();
			return;
		}
		m_Position = m_Easing(m_Elapsed <= 0f ? 0f : m_Elapsed / m_Duration, m_P1, m_P2);
	}

	// jumps to the end and runs the callback
	public void ForceComplete()
	{
		if (m_Completed)
		{
			return;
		}
		m_Position = m_Easing(1f, m_P1, m_P2);
		m_Completed = true;
		if (m_OnComplete != null)
		{
			m_OnComplete(m_Params);
		}
	}

	// stops where it is, without the callback
	public void Kill()
	{
		m_Completed = true;
	}

	public TweenLerp<float> CreateTween(float from, float to)
	{
		return new TweenLerp<float>(this, from, to, (a, b, t) => a + (b - a) * t);
	}

	public TweenLerp<int> CreateTween(int from, int to)
	{
		return new TweenLerp<int>(this, from, to, (a, b, t) => Mathf.RoundToInt(a + (b - a) * t));
	}

	public TweenLerp<Vector2> CreateTween(Vector2 from, Vector2 to)
	{
		return new TweenLerp<Vector2>(this, from, to, (a, b, t) => a + (b - a) * t);
	}

	public TweenLerp<Vector3> CreateTween(Vector3 from, Vector3 to)
	{
		return new TweenLerp<Vector3>(this, from, to, (a, b, t) => a + (b - a) * t);
	}

	public TweenLerp<Quaternion> CreateTween(Quaternion from, Quaternion to)
	{
		return new TweenLerp<Quaternion>(this, from, to, (a, b, t) => Quaternion.Slerp(a, b, t));
	}

	public static EasingObject.EasingPosition GetEasing(EasingType type)
	{
		switch (type)
		{
		case EasingType.QuadEasingIn: return EasingObject.QuadEasingIn;
		case EasingType.QuadEasingOut: return EasingObject.QuadEasingOut;
		case EasingType.QuadEasingInOut: return EasingObject.QuadEasingInOut;
		case EasingType.CircEasingOut: return EasingObject.CircEasingOut;
		case EasingType.CircEasingInOut: return EasingObject.CircEasingInOut;
		case EasingType.BackEasginOut: return EasingObject.BackEasginOut;
		case EasingType.ExpoEasingOut: return EasingObject.ExpoEasingOut;
		case EasingType.ElasticEasginOut: return EasingObject.ElasticEasginOut;
		case EasingType.BounceEasingOut: return EasingObject.BounceEasingOut;
		default: return EasingObject.LinearEasing;
		}
	}
}
