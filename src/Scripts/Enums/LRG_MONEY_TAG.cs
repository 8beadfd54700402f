/// <summary>
/// Six money tags valued 0 through 5, with TROPHY last at 5.
/// </summary>
public enum LRG_MONEY_TAG
{
	FC,
	SC,
	FP,
	AP1,
	AP2,
	TROPHY
}
