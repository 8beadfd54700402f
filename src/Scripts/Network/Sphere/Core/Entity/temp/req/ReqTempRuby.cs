public class ReqTempRuby : ReqBase
{
	public int count;
}
