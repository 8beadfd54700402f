// A ranking entry of a friend (or of the player).
public class LRGameRanking
{
	public const int MIN_REWARD_COUNT = 3;	// friends needed for the weekly ranking reward

	public int rank;
	public string memberNo;
	public string mid;
	public string name;
	public string imageUrl;
	public int level;
	public int tc;
	public long score;
	public int bestDistance;
	public int bestCherry;
	public int themeId;
	public int first;
	public int second;
	public int third;
	public bool sendPossible;
	public long registTime;
	public long requestTime;
	public long sentShowTime;
}
