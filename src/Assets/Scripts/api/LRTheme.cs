using System.Collections.Generic;

// An episode (theme): state from the server, texts from theme_info/theme_desc.
public class LRTheme
{
	public int themeNo;
	public bool locked;
	public bool visible;
	public int trophy;
	public int totalTrophy;
	public long bestScore;
	public float ratePerSecond;
	public int missionCount;
	public int missionTotalCount;
	public List<LREpisodeMission> missions;
	public List<int> treasureIds = new List<int>();

	public string name;
	public string desc;
	public string shortDesc;

	public LRTheme()
	{
	}

	public LRTheme(int themeNo)
	{
		this.themeNo = themeNo;
	}
}
