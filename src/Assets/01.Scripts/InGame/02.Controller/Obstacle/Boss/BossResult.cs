public enum BossResult
{
	Clear,
	Fail,
}
