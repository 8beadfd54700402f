// The trophies that unlock a theme or a chapter, from trophy_unlock.
public class LRTrophyUnlockInfo
{
	public int seq;
	public LRTrophyUnlockCategory category;
	public int contentId;
	public int min;
	public int max;
	public int nextSeq;
}
