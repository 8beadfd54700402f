/// <summary>
/// Ranking request for a theme, with a needUpdate flag.
/// </summary>
public class ReqGameRanking : ReqBase
{
	public int themeId;
	public bool needUpdate;
}
