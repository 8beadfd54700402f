/// <summary>
/// Two mission categories: MISSION is 0 and ALL_MISSION_CLEAR is 1.
/// </summary>
public enum SeasonalEventMissionCategory
{
	MISSION,
	ALL_MISSION_CLEAR,
}
