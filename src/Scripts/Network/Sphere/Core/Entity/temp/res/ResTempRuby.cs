public class ResTempRuby : ResBase
{
	public LRServerAccount account;
}
