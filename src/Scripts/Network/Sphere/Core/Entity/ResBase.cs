// Every answer: result 0 is success, anything else a ServerStatus.Code.
public class ResBase
{
	public int result;
}
