public class ResFreeEventGameStart : ResBase
{
	public string gameToken;
	public string gametip;
}
