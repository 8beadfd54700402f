/*
 * Two-sided road pattern type that adds nothing to RoadPatternInfo.
 */
using UnityEngine;

public class TwoSideRoadPatternInfo : RoadPatternInfo
{
}
