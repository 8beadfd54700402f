/*
 * A straight road piece that places the next road pattern directly ahead with the same rotation.
 * The distance is the mean of both pieces' chunk heights. It then enables that pattern and returns
 * its first road.
 */
using UnityEngine;

public class RoadInfo : RoadInfoBase
{
	public override RoadInfoBase SetNextRoadPositionAndRotation(RoadPatternInfo nextRoadPatternInfo)
	{
		if(null == nextRoadPatternInfo || nextRoadPatternInfo.startRoadInfo == null)
		{
			CommonDebugLog.LogWarning("SetNextRoadPositionAndRotation :: nextRoadPatternInfo is NULL !");
			return null;
		}
		var nextPatternTr = nextRoadPatternInfo.transform;
		var nextRoadInfo = nextRoadPatternInfo.startRoadInfo;
		
		float nextPatternChunkHeight = (GetMapChunkHeight() + nextRoadInfo.GetMapChunkHeight()) * 0.5f;
		nextPatternTr.rotation = cachedTransform.rotation;
		nextPatternTr.position = cachedTransform.position + cachedTransform.forward * nextPatternChunkHeight;
		
		nextRoadPatternInfo.EnableRoadPattern();
		
		return nextRoadPatternInfo.startRoadInfo;
	}
}
