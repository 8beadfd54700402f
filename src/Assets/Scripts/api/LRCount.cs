// Lobby badge counts.
public class LRCount
{
	public int cQuestCnt;
	public int dQuestCnt;
	public int unreadCnt;
	public int todayInvite;
	public int totalInvite;
	public int todaySendHeart;
}
