/*
 * Message list response wrapping the list of LRMessage entries.
 */
using System.Collections.Generic;

public class ResGetMessageList : ResBase
{
    public List<LRMessage> messageList;
}
