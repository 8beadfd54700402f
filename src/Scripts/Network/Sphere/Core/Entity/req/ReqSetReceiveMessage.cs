public class ReqSetReceiveMessage : ReqBase
{
	public bool sendable;
}
