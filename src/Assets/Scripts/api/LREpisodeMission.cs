using System.Collections.Generic;

// An episode mission: progress from the server and the game, texts from episode_mission_info/desc.
public class LREpisodeMission
{
	public int missionId;
	public int point;
	public int maxPoint;
	public bool complete;
	public List<LRReward> rewards;

	public int themeId;
	public int seq;
	public int level;
	public LREpisodeMissionCategory category;
	public int nextMissionId;
	public string name;
	public string desc;
	public string completeDesc;
	public string reviveDesc;

	// What the game result sends back: the mission and its progress only.
	public LREpisodeMission GetServerSide()
	{
		return new LREpisodeMission() { missionId = missionId, themeId = themeId, point = point, maxPoint = maxPoint, complete = complete };
	}
}
