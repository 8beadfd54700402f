/// <summary>
/// Login event response with an events array, an integer point, and long from and to bounds.
/// </summary>
public class ResLoginEvent : ResBase
{
	public LRLoginEvent[] events;
	public int point;
	public long from;
	public long to;
}
