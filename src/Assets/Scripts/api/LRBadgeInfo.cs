using System.Collections.Generic;

// A badge (trophy rank) and its effects, from badge_info.
public class LRBadgeInfo
{
	public int id;
	public int seq;
	public string name;
	public int trophyAmount;
	public int nextAmount;
	public List<LRBadgeEffect> effects;
	public bool myBadge;
	public bool selected;
}
