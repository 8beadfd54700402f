/// <summary>
/// Theme opening response holding the opened theme object.
/// </summary>
public class ResOpenTheme : ResBase
{
	public LRTheme theme;
}
