using System.Collections.Generic;

public class ReqGameDataUpdate : ReqBase
{
	public int gameId;
	public List<List<int>> egc;
	public List<int> regc;
	public List<int> instanceItems;
	public int runner;
	public int second;
	public int third;
	public List<LREpisodeMission> missions;
	public List<LREventItem> eventItems;
}
