/// <summary>
/// Chapter kinds: THEME is 0 and the default, EVENT is 1.
/// </summary>
public enum LRChapterType
{
	THEME,
	EVENT
}
