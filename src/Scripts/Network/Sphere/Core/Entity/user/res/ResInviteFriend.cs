/// <summary>
/// Invite response with currency, today's and total invites, and total and added points.
/// </summary>
public class ResInviteFriend : ResBase
{
    public LRCurrency currency;
    public int todayInvite;
    public int totalInvite;
    public int totalPoint;
    public int addPoint;
}
