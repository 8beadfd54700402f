/// <summary>
/// Single member SOCIAL, valued 0 and so also the enum's default.
/// </summary>
public enum LRG_SOCIAL_TAG
{
	SOCIAL
}
