public class ResCoolTimeItemInfo : ResBase
{
	public long serverTime;
	public long cooltimeSecond;
	public int paid;
	public int free;
	public int add;
}
