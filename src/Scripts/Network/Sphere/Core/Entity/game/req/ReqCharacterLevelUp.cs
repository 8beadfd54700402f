/// <summary>
/// Request body for a character level-up, carrying a preset item ID.
/// </summary>
public class ReqCharacterLevelUp : RubyRequestBean
{
	public int itemId = 200004;
}
