/*
 * A pool of unused road patterns, grouped by level. Despawn returns a pattern to its level's list
 * and creates that list on first use. Spawn takes one out (the first, a random one, or a given
 * instance) and returns null when the level has none. Destroy destroys every pooled GameObject and
 * empties the pool.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class RoadPatternInfos
{
	private Dictionary<int, List<RoadPatternInfo>> roadPatterns;

	public RoadPatternInfos()
	{
		roadPatterns = new Dictionary<int, List<RoadPatternInfo>>();
	}
	public void Destroy()
	{
		foreach (KeyValuePair<int, List<RoadPatternInfo>> pair in roadPatterns)
		{
			foreach (RoadPatternInfo pattern in pair.Value)
			{
				UnityEngine.Object.Destroy(pattern.gameObject);
			}
			pair.Value.Clear();
		}
		roadPatterns.Clear();
	}

	public RoadPatternInfo Spawn(int level)
	{
		return Spawn(level, false);
	}

	public RoadPatternInfo Spawn(RoadPatternInfo patternInfo)
	{
		List<RoadPatternInfo> patterns;

		// This succeeds only if this exact instance is currently pooled; otherwise it returns null
		// and leaves the pool unchanged.
		if (!roadPatterns.TryGetValue(patternInfo.roadPatternLevel, out patterns))
		{
			return null;
		}

		// Find and remove the roadPatternInfo from the list
		int index = patterns.FindIndex(delegate(RoadPatternInfo a)
		{
			return object.ReferenceEquals(a, patternInfo);
		});
		if (index < 0)
		{
			return null;
		}
		patterns.RemoveAt(index);

		return patternInfo;
	}

	public RoadPatternInfo SpawnRandom(int level)
	{
		return Spawn(level, true);
	}
	
	public void Despawn(RoadPatternInfo patternInfo)
	{
		if (!roadPatterns.ContainsKey(patternInfo.roadPatternLevel))
		{
			roadPatterns.Add(patternInfo.roadPatternLevel, new List<RoadPatternInfo>());
		}
		
		roadPatterns[patternInfo.roadPatternLevel].Add(patternInfo);
	}
	
	// ---------------------------------------------------------
	// Private methods
	private RoadPatternInfo Spawn(int level, bool randSeq)
	{
		if (!roadPatterns.ContainsKey(level))
		{
			return null;
		}
		
		List<RoadPatternInfo> patterns  = roadPatterns[level];
		if (0 == patterns.Count)
		{
			return null;
		}

		// The int overload of Random.Range excludes its upper bound, so with 3 patterns seq is 0,
		// 1 or 2.
		int seq = (randSeq) ? UnityEngine.Random.Range(0, patterns.Count) : 0;

		RoadPatternInfo patternInfo = patterns[seq];
		if (null == patternInfo)
        {
			CommonDebugLog.LogError("Invalid ID. Not Exist. ID : " + seq);
			return null;
		}
		// Removing the entry keeps the pattern out of the pool until Despawn adds it back.
		patterns.RemoveAt(seq);

		return patternInfo;
	}
}
