// An in-game mission shown by IUHUDMission.
public class LRMission
{
	public LREpisodeMissionCategory cateogry;
	public string desc;
	public int point;
	public int currentPoint;
	public MissionLimitType limitType;
	public float limitCount;
	public float limitCurrent;
	public MissionRewardType rewardType;
	public int rewardAmount;
}
