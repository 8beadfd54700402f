/// <summary>
/// Invite request naming the friend by a mid string.
/// </summary>
public class ReqInviteFriend : ReqBase
{
    public string friendMid;
}
