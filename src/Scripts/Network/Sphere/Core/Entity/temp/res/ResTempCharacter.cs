public class ResTempCharacter : ResBase
{
	public LRServerAccount account;
}
