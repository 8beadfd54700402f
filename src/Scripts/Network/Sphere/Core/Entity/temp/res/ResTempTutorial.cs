public class ResTempTutorial : ResBase
{
	public LRServerAccount account;
}
