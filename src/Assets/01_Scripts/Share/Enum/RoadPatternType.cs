/// <summary>
/// Three road pattern kinds, numbered 0, 1 and 2 in declaration order.
/// </summary>
public enum RoadPatternType
{
	PatternRoad,
	ConnectRoad,
	SpecialRoad,
}
