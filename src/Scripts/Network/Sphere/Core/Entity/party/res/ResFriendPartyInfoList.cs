using System.Collections.Generic;

public class ResFriendPartyInfoList : ResBase
{
	public List<LRPartyBaseInfo> friend;
}
