// Boss battle counters of the run, kept for the result report.
public static class ServerGameData
{
	public static int BossAttackCount;
	public static int BossSuccessCount;
	public static int BossFailCount;
}
