/// <summary>
/// Groups the enums that tutorial triggers store as ints: character state, tooltip position, swipe
/// direction to show, and the on-screen element to explain. These numbers are saved in map files,
/// so they must stay fixed.
/// </summary>
public class TutorialEnum
{
	public enum CHARSTATE
	{
		NONE = 0,
		Enter = 1,
		Exit = 2,
		Idle = 3,
		Happy = 4,
		Sad = 5,
		Embarrassed = 6,
		Teach_Top = 7,
		Teach_Middle = 8,
		Teach_Bottom = 9,
	}

	public enum POSITION
	{
		Top = 0,
		Middle = 1,
		Bottom = 2,
	}

	public enum SWIPEGUIDE
	{
		None = 0,
		Left = 1,
		Right = 2,
		Up = 3,
		Down = 4,
	}

	public enum UIGUIDE
	{
		None = 0,
		HP = 1,
		SKILL_ICON = 2,
		KURU = 3,
		ACTIVE_SKILL = 4,
		SWIPE = 5,
		CAPSULE = 6,
		SCORE = 7,
		STAGE_DISTANCE = 8,
		SALLY = 9,
		RANKING = 10,
		SEPCIAL_ITEM_MELON = 11,
		SEPCIAL_ITEM_SWITCH = 12,
		SEPCIAL_ITEM_CLOCK = 13,
		SEPCIAL_ITEM_FIREWOR = 14,
		SEPCIAL_ITEM_CANDY = 15,
	}
}
