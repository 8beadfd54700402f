/// <summary>
/// Timeline post response carrying an integer point value.
/// </summary>
public class ResSendTimeLine : ResBase
{
	public int point;
}
