public class ReqTempTreasure : ReqBase
{
}
