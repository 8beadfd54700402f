using System.Collections.Generic;

// Account exp after a reward.
public class LRExp
{
	public int exp;
	public int level;
	public bool levelup;
	public List<LRReward> rewards;
}
