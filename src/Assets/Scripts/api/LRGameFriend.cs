// A friend who plays.
public class LRGameFriend
{
	public string memberNo;
	public string mid;
	public string name;
	public string imageUrl;
	public int level;
	public int fs;
	public int tc;
}
