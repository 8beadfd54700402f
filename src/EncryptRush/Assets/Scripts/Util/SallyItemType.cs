public enum SallyItemType
{
	S,
	A,
	L1,
	L2,
	Y,
	ALL,		// 아이템 전체 타입
	RANDOM,		// 랜덤
	Max,
}
