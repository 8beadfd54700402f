/// <summary>
/// Two seasonal event kinds, numbered 0 and 1; reordering changes their numbers.
/// </summary>
public enum SeasonalEventType
{
	HALLOWEEN_EVENT,
	CHRISTMAS_EVENT,
}
