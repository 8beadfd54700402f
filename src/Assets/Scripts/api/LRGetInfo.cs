// Where an item can be obtained.
public class LRGetInfo
{
	public LRGetType getType;
	public int id;

	public LRGetInfo(LRGetType getType, int id)
	{
		this.getType = getType;
		this.id = id;
	}
}
