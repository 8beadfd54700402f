// Makes the AccountMsg of a type
public static class AccountMsgFactory
{
	public static AccountMsg GenerateMsg(E_AccountMsgType type)
	{
		return new AccountMsg(type);
	}
}
