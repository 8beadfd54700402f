// Base of the requests that may be paid with ruby (levelups, slot opening, party reset); the server checks the balance.
public class RubyRequestBean : ReqBase
{
}
