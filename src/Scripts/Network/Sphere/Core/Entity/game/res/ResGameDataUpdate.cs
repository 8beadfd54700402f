using System.Collections.Generic;

public class ResGameDataUpdate : ResBase
{
	public int exp;
	public int level;
	public bool levelUped;
	public LRCurrency currency;
	public List<LRCooltime> cools;
	public LRTicket ticket;
	public List<int> ts;
	public LRCompetitionEvent cpEvent;
	public int bScore;
	public int bDistance;
	public int bCherry;
	public int bTheme;
	public LRTheme theme;
	public LRGameRanking me;
	public LRGameRanking target;
	public int preRanking;
	public int postRanking;
	public bool openParty;
	public List<LRReward> rewards;
	public List<LRCapsuleReward> nCRewards;
	public List<LRCapsuleReward> rCRewards;
	public List<LRCapsuleReward> gCRewards;
}
