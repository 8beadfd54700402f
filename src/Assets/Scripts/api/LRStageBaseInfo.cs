using System.Collections.Generic;

// The stage being played (InGameParameters.StageInfo).
public class LRStageBaseInfo
{
	public int chapterId;
	public int stageId;
	public int stageSeq;
	public LRStageMissionType missionType;
	public LRStageMissionCategory missionCategory;
	public string missionDesc;
	public string failDesc;
	public int maxPoint;
	public int distance;
	public bool clearBefore;
	public List<LRReward> rewards;
	public int bossThemeId;
	public float bossHp;
	public float bossTime;
	public bool finishedFlag;
	public bool expiredFlag;
}
