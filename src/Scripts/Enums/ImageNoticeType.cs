/// <summary>
/// Image notice kinds; NONE is 0, so an unset value reads NONE.
/// </summary>
public enum ImageNoticeType
{
	NONE,
	GACHA
}
