using System.Collections.Generic;

// An event completed by an action (connection, coupon, first purchase, theme unlock) with its rewards.
public class LRActionEvent
{
	public string eventId;
	public ActionEventCategory category;
	public long pStart;
	public long pEnd;
	public bool partial;
	public long startPartial;
	public long endPartial;
	public int point;
	public int maxPoint;
	public bool completeYn;
	public bool receiveRewardYn;
	public List<LRReward> rewards;
}
