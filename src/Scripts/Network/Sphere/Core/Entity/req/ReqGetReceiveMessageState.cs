public class ReqGetReceiveMessageState : ReqBase
{
	public string target;
}
