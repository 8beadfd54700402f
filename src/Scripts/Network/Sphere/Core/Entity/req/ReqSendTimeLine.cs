/// <summary>
/// Timeline post request with obj1, obj2 and a timeline category.
/// </summary>
public class ReqSendTimeLine : ReqBase
{
	public string obj1;
	public string obj2;
	public TimeLineCategory category;
}
