/// <summary>
/// NONE is -1; KO is 100, then JA 101, EN 102, TH 103, ZH 104.
/// </summary>
public enum LRLanguageCode
{
	NONE = -1,
	KO = 100,
	JA,
	EN,
	TH,
	ZH
}
