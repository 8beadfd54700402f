// A message of the character's animation events, carried in an EventParam
public class AccountMsg
{
	public E_AccountMsgType MsgType { get; private set; }

	public AccountMsg(E_AccountMsgType type)
	{
		MsgType = type;
	}
}
