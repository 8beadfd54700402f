public class ResTempTreasure : ResBase
{
	public LRServerAccount account;
}
