using System.Collections.Generic;

// A daily or challenge quest: progress from the server, the rest from quest_info/quest_desc.
public class LRQuest
{
	public int questId;
	public int point;
	public bool receive;
	public List<LRReward> rewards;

	public int maxPoint;
	public string description;
	public LRQuestMethod method;
	public LRQuestType type;
	public LRShortCutType shortcut;

	public float GetPercent()
	{
		return (float)point / maxPoint;
	}
}
