/// <summary>
/// Request deriving from RubyRequestBean that adds a single integer seq field.
/// </summary>
public class ReqOpenItemSlot : RubyRequestBean
{
	public int seq;
}
