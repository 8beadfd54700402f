using System.Collections.Generic;

// A stage of a chapter, from stage_info and its reward tables.
public class LRStageInfo
{
	public int chapterId;
	public LRCharacterType characterType;
	public int themeId;
	public int stageId;
	public int stageSeq;
	public LRStageMissionType missionType;
	public LRStageMissionCategory missionCategory;
	public string missionDesc;
	public string failDesc;
	public int maxPoint;
	public bool enableItem1;
	public bool enableItem2;
	public bool enableItem3;
	public bool enableItem4;
	public bool enableItem5;
	public bool enableItem6;
	public bool enableItem7;
	public bool enableItem8;
	public int distance;
	public List<int> recommandList;
	public List<LRReward> fristRewards;
	public LRReward retryReward;
	public LRStageState state;

	public LRStageInfo(LRChapter chapter)
	{
		chapterId = chapter.chapterId;
		characterType = chapter.characterType;
	}

	// What the game needs to play this stage; a boss stage takes its boss from boss_info by stage id.
	public LRStageBaseInfo GetBaseInfo()
	{
		LRStageBaseInfo info = new LRStageBaseInfo();
		info.chapterId = chapterId;
		info.stageId = stageId;
		info.stageSeq = stageSeq;
		info.missionType = missionType;
		info.missionCategory = missionCategory;
		info.missionDesc = missionDesc;
		info.failDesc = failDesc;
		info.maxPoint = maxPoint;
		info.distance = distance;
		info.clearBefore = (state == LRStageState.CLEARED);
		if (info.clearBefore)
		{
			info.rewards = new List<LRReward>();
			if (retryReward != null) info.rewards.Add(retryReward);
		}
		else
		{
			info.rewards = fristRewards;
		}
		info.bossThemeId = themeId;
		if (missionType == LRStageMissionType.BOSS)
		{
			LRBoss boss = GameInfoDB.GetBossInfo(new LRBoss() { theme_id = stageId });
			if (boss != null)
			{
				info.bossHp = boss.boss_hp;
				info.bossTime = boss.time_limit;
			}
		}
		return info;
	}
}
