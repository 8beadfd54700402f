/// <summary>
/// User detail request naming a friend's member number string.
/// </summary>
public class ReqGameUserDetail : ReqBase
{
	public string friendMemberNo;
}
