// What a stage run achieved (sent with the stage result).
public class LRStageGameCondition
{
	public int coin;
	public int distance;
	public int playTime;
	public int point;
}
