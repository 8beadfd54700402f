/// <summary>
/// Play-end outcome: WIN is 0 and the default, LOSE is 1.
/// </summary>
public enum LRG_PLAYEND_PWIN
{
	WIN,
	LOSE
}
