public class ResGetReceiveMessageState : ResBase
{
	public bool sendable;
}
