using UnityEngine;

// Base of the tween components: plays a SimpleTweener in the player loop and applies its value to the object
public abstract class STween : MonoBehaviour
{
	[SerializeField] protected float duration = 0.3f;
	[SerializeField] protected float delay = 0f;
	[SerializeField] protected SimpleTweener.EasingType easingType = SimpleTweener.EasingType.LinearEasing;
	[SerializeField] protected bool loop = false;
	[SerializeField] protected bool pingPong = false;
	[SerializeField] protected bool ignoreTimeScale = true;
	[SerializeField] protected bool playOnStart = false;

	public SimpleTweener.EasingComplete OnComplete;
	public object[] OnCompleteParams;

	readonly SimpleTweener m_Tweener = new SimpleTweener();
	bool m_Paused;
	bool m_Reverse;

	public float Duration
	{
		get { return duration; }
	}

	// makes the subclass's value follow the tweener, from its start to its end (or back when reverse)
	protected abstract void CreateTween(SimpleTweener tweener, bool reverse);
	protected abstract void Apply();

	protected virtual void Start()
	{
		if (playOnStart)
		{
			Begin();
		}
	}

	public void Begin()
	{
		m_Paused = false;
		m_Reverse = false;
		Play();
	}

	void Play()
	{
		m_Tweener.Delay(delay);
		m_Tweener.Reset(duration, easingType, OnCompleteTween, OnCompleteParams);
		CreateTween(m_Tweener, m_Reverse);
		Apply();
	}

	// end of a run: loops start again, otherwise OnComplete is called
	protected virtual void OnCompleteTween(params object[] onCompleteParams)
	{
		if (loop)
		{
			if (pingPong)
			{
				m_Reverse = !m_Reverse;
			}
			Play();
			return;
		}
		if (OnComplete != null)
		{
			OnComplete(onCompleteParams);
		}
	}

	protected virtual void Update()
	{
		if (m_Paused || m_Tweener.Completed)
		{
			return;
		}
		m_Tweener.Update(ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
		Apply();
	}

	public void Stop()
	{
		m_Tweener.Kill();
		m_Paused = false;
	}

	public void Pause()
	{
		m_Paused = true;
	}

	public void Resume()
	{
		m_Paused = false;
	}

	public bool IsPlaying()
	{
		return !m_Tweener.Completed;
	}

	public bool isPause()
	{
		return m_Paused && !m_Tweener.Completed;
	}
}
