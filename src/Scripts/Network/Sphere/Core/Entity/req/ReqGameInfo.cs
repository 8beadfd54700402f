/// <summary>
/// Game info request flagging whether this is today's first login.
/// </summary>
public class ReqGameInfo : ReqBase
{
	public bool firstLoginToday;
}
