/// <summary>
/// NONE is -1, then ALL 0, CONY 1, BROWN 2, JESSICA 4, LEONARD 8.
/// </summary>
public enum LRCharacterType
{
	NONE = -1,
	ALL,
	CONY,
	BROWN,
	JESSICA = 4,
	LEONARD = 8
}
