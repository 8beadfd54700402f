public class ReqTempTheme : ReqBase
{
}
