// The drop rate (of 10000) of an in-game mission spot.
public class LRDropMission
{
	public int rate;
}
