// Stand-in for ClockStone Audio Toolkit's AudioController. Plays nothing: it keeps the categories and items of every
// live AudioController (as loaded from their prefabs) and the AudioObjects that Play creates. A name that no
// controller lists (this build has no sound data) becomes a new item of the singleton controller, in category "BGM"
// and looping for names starting with "bgm" (but jingles), else in category "SE" and played once.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : SingletonMonoBehaviour<AudioController>
{
	public AudioCategory[] AudioCategories = new AudioCategory[0];

	public static AudioItem GetAudioItem(string audioID)
	{
		AudioController owner;
		return FindItem(audioID, out owner);
	}

	public static AudioObject Play(string audioID)
	{
		return Play(audioID, null, 1f, 0f, 0f);
	}

	public static AudioObject Play(string audioID, float volume, float delay, float startTime)
	{
		return Play(audioID, null, volume, delay, startTime);
	}

	public static AudioObject Play(string audioID, Transform parentObj, float volume, float delay, float startTime)
	{
		AudioController owner;
		AudioItem item = FindItem(audioID, out owner);
		if (item == null)
			return null;
		GameObject go = new GameObject("AudioObject " + audioID);
		go.transform.parent = parentObj != null ? parentObj : owner.transform;
		go.transform.localPosition = Vector3.zero;
		AudioObject ao = go.AddComponent<AudioObject>();
		ao.Init(item, volume, delay, startTime);
		return ao;
	}

	public static void Stop(string audioID)
	{
		foreach (AudioObject ao in FindObjectsOfType<AudioObject>())
			if (ao.audioID == audioID)
				ao.Stop();
	}

	public static void StopAll()
	{
		foreach (AudioObject ao in FindObjectsOfType<AudioObject>())
			ao.Stop();
	}

	private static AudioItem FindItem(string audioID, out AudioController owner)
	{
		owner = null;
		if (string.IsNullOrEmpty(audioID))
		{
			// no name: no item (the toolkit warns "Audio item with name '' does not exist" and plays nothing)
			Debug.LogWarning("Audio item with name '' does not exist");
			return null;
		}
		foreach (AudioController c in FindObjectsOfType<AudioController>())
			foreach (AudioCategory cat in c.AudioCategories)
				foreach (AudioItem item in cat.AudioItems)
					if (item.Name == audioID)
					{
						item.category = cat;
						owner = c;
						return item;
					}
		owner = Instance;
		if (owner == null)
			return null;
		bool bgm = audioID.StartsWith("bgm", System.StringComparison.OrdinalIgnoreCase);
		bool loop = bgm && !audioID.Contains("jingle");
		AudioItem added = new AudioItem { Name = audioID, Loop = loop ? AudioItem.LoopMode.LoopSubitem : AudioItem.LoopMode.DoNotLoop };
		owner.AddItem(bgm ? "BGM" : "SE", added);
		return added;
	}

	private void AddItem(string categoryName, AudioItem item)
	{
		AudioCategory cat = System.Array.Find(AudioCategories, c => c.Name == categoryName);
		if (cat == null)
		{
			cat = new AudioCategory { Name = categoryName };
			List<AudioCategory> cats = new List<AudioCategory>(AudioCategories);
			cats.Add(cat);
			AudioCategories = cats.ToArray();
		}
		List<AudioItem> items = new List<AudioItem>(cat.AudioItems);
		items.Add(item);
		cat.AudioItems = items.ToArray();
		item.category = cat;
	}
}
