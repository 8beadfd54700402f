/*
 * Holds the server's login response: session and member identifiers, login-streak and reward
 * flags, server time, account and events.
 */
using System.Collections.Generic;

public class ResLogin : ResBase
{
    public string mid;

    public string memberNo;

    public bool firstWeekLogin;

    /// <summary>
    /// Starts as true, unlike the other flags, which default to false.
    /// </summary>
    public bool badgeRewardToday = true;

    public string lastLoginDate;

    public int continuousPresent;

    public int accumulatePresent;

    public bool firstLoginToday;

    public bool lineMessageReceive;

    public long serverTime;

    public string sessionToken;

    public int weekLoginCount;

    public int cooltimeSecond;

    public int serverID;

    public bool join;
    public int friend;
    public bool receiveDailyLogin;

    public LRServerAccount account;

    public List<LRActionEvent> events;
}
