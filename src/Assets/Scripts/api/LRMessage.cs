// A mailbox message.
public class LRMessage
{
	public string messageKey;
	public ReceiveMessageType messageType;
	public string senderName;
	public string content;
	public LRReward reward;
	public long expiredFormat;
	public bool isDone;
}
