using System.Collections.Generic;

public class ResFriendList : ResBase
{
	public List<LRGameRanking> friendList;
	public int heartCooltime;
}
