/// <summary>
/// Request extending ReqBase with a single game ID integer field.
/// </summary>
public class ReqOpenTheme : ReqBase
{
	public int gameId;
}
