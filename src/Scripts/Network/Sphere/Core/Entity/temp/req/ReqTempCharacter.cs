public class ReqTempCharacter : ReqBase
{
}
