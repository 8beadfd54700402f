// Stand-in for ClockStone Audio Toolkit's AudioObject: one playing instance of an AudioItem. Plays nothing; it lives
// for its delay plus its clip's length (from startTime, in real time, not while paused), or until stopped when the
// item loops, then destroys its GameObject. A fade-out that stops ends it after the fade time.
using UnityEngine;

public class AudioObject : MonoBehaviour
{
	private AudioItem item;
	private AudioSubItem sub;
	private bool paused;
	private float played;
	private float length;
	private float stopAt = float.PositiveInfinity;

	public float volume { get; set; }
	public bool stopAfterFadeOut = true;

	public string audioID
	{
		get { return item.Name; }
	}

	public AudioItem audioItem
	{
		get { return item; }
	}

	public AudioSubItem subItem
	{
		get { return sub; }
	}

	public AudioCategory category
	{
		get { return item.category; }
	}

	// The first sub item is the one played.
	internal void Init(AudioItem audioItem, float vol, float delay, float startTime)
	{
		item = audioItem;
		sub = item.subItems != null && item.subItems.Length > 0 ? item.subItems[0] : null;
		volume = vol;
		float clip = sub != null && sub.Clip != null ? sub.Clip.length : 0f;
		length = item.Loop == AudioItem.LoopMode.DoNotLoop ? delay + Mathf.Max(0f, clip - startTime) : float.PositiveInfinity;
	}

	private void Update()
	{
		if (paused)
			return;
		played += Time.unscaledDeltaTime;
		if (played >= length || played >= stopAt)
			Destroy(gameObject);
	}

	public bool IsPlaying()
	{
		return this && !paused;
	}

	public bool IsPaused(bool returnTrueIfStillFadingOut = true)
	{
		return paused;
	}

	public void Pause()
	{
		paused = true;
	}

	public void Unpause()
	{
		paused = false;
	}

	// Without a length, the sub item's own fade-out time is used.
	public void Stop()
	{
		Stop(sub != null ? sub.FadeOut : 0f);
	}

	public void Stop(float fadeOutLength)
	{
		if (fadeOutLength > 0f)
			FadeOut(fadeOutLength, true);
		else
			Destroy(gameObject);
	}

	public void FadeOut(float fadeOutLength)
	{
		FadeOut(fadeOutLength, stopAfterFadeOut);
	}

	public void FadeOut(float fadeOutLength, bool stopWhenFaded)
	{
		if (stopWhenFaded)
			stopAt = played + fadeOutLength;
	}

	// Fading in again cancels a pending fade-out stop.
	public void FadeIn(float fadeInTime)
	{
		stopAt = float.PositiveInfinity;
	}
}
