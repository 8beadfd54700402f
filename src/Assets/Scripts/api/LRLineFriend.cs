// A LINE friend who does not play yet (invite list).
public class LRLineFriend
{
	public string mid;
	public string name;
	public string imageUrl;
	public bool sendPossible;
}
