/// <summary>
/// In-game event kinds, with EXP valued 0 and COIN valued 1.
/// </summary>
public enum InGameEventType
{
	EXP,
	COIN
}
