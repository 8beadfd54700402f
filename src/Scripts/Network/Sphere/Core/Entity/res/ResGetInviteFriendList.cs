/*
 * Invite list response with friends not in the game, plus today's and total invite counts.
 */
using System.Collections.Generic;

public class ResGetInviteFriendList : ResBase
{
    public List<LRLineFriend> notGameFriendList;
    public int todayInvite;
    public int totalInvite;
}
