public class ResTempLevelUp : ResBase
{
	public LRServerAccount account;
}
