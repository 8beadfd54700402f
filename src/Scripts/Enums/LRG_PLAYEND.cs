/// <summary>
/// Single member PLAYEND, valued 0 and so also the enum's default.
/// </summary>
public enum LRG_PLAYEND_TAG
{
	PLAYEND
}
