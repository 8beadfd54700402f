public class ReqFreeEventGameStart : ReqBase
{
	public int gameId;
}
