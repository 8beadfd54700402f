/*
 * Ranking response in which rankingList starts as an empty list; it also carries the reset time,
 * heart cooldown and today's invites.
 */
using System.Collections.Generic;

public class ResGameRanking : ResBase
{
	public List<LRGameRanking> rankingList = new List<LRGameRanking>();
	public long rankingResetRemainTime;
	public int heartCooltime;
	public int todayInvite;
}
