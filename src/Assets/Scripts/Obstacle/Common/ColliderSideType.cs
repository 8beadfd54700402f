// Sides of an obstacle that kill on contact (bit flags in ObstacleBase.m_SideCheck; the default 2 is the front).
[System.Flags]
public enum ColliderSideType : byte
{
	None = 0,
	TopSide = 1,
	FrontSide = 2,
	LeftSide = 4,
	RightSide = 8,
}
