/// <summary>
/// User detail response wrapping a single LRUserDetail object.
/// </summary>
public class ResGameUserDetail : ResBase
{
	public LRUserDetail userDetail;
}
