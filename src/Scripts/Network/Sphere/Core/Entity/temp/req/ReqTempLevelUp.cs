public class ReqTempLevelUp : ReqBase
{
}
