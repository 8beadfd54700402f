public class ResTempTheme : ResBase
{
	public LRServerAccount account;
}
