/*
 * Party request list response with a count and friend request entries.
 */
using System.Collections.Generic;

public class ResPartyRequestList : ResBase
{
    public int count;
    public List<LRPartyRequestInfo> friends;
}
