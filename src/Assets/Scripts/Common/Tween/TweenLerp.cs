using System;

// A value between two ends that follows its tweener's eased position
public class TweenLerp<T>
{
	readonly SimpleTweener m_Tweener;
	readonly T m_From;
	readonly T m_To;
	readonly Func<T, T, float, T> m_Lerp;

	public TweenLerp(SimpleTweener tweener, T from, T to, Func<T, T, float, T> lerp)
	{
		m_Tweener = tweener;
		m_From = from;
		m_To = to;
		m_Lerp = lerp;
	}

	public T Value
	{
		get { return m_Lerp(m_From, m_To, m_Tweener.Position); }
	}
}
