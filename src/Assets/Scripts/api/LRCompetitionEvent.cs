using System.Collections.Generic;

// A competition (contest) event: what is counted, where, with which runners, and its rewards.
public class LRCompetitionEvent
{
	// The event item counted in game and its drop rate (of 10000).
	public class Detail
	{
		public int itemId;
		public int rate;
	}

	public string eventId;
	public CompetitionEventCategory category;
	public CompetitionCharLimitType charType;
	public CompetitionEpisodeLimitType episode;
	public long pStart;
	public long pEnd;
	public int userPoint;
	public Detail detail;
	public List<LRCompetitionEventReward> rewards;
}
