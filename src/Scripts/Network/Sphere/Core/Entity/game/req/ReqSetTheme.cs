/// <summary>
/// Request extending ReqBase with one theme ID to select.
/// </summary>
public class ReqSetTheme : ReqBase
{
    public int themeId;
}
