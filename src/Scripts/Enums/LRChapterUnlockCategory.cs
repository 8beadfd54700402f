/// <summary>
/// Chapter unlock categories: TROPHY is 0 and the default, LEVEL is 1.
/// </summary>
public enum LRChapterUnlockCategory
{
	TROPHY,
	LEVEL
}
