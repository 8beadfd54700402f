// Stand-in for ClockStone Audio Toolkit's AudioCategory, AudioItem and AudioSubItem: the sound table an
// AudioController prefab holds (categories of named items, each with its clips).
using System;
using UnityEngine;

[Serializable]
public class AudioCategory
{
	public string Name;
	public AudioItem[] AudioItems = new AudioItem[0];
}

[Serializable]
public class AudioItem
{
	public enum LoopMode
	{
		DoNotLoop = 0,
		LoopSubitem,
		LoopSequence,
	}

	public string Name;
	public LoopMode Loop = LoopMode.DoNotLoop;
	public AudioSubItem[] subItems = new AudioSubItem[] { new AudioSubItem() };

	[NonSerialized] internal AudioCategory category;
}

[Serializable]
public class AudioSubItem
{
	public AudioClip Clip;
	public float PitchShift;
	public float FadeOut;
}
