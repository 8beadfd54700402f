/// <summary>
/// Item categories, valued 0 to 5 in declared order, CHARACTER first.
/// </summary>
public enum ItemCategory
{
	CHARACTER,
	CURRENCY,
	EFFECT,
	TICKET,
	MATERIAL,
	EXP
}
