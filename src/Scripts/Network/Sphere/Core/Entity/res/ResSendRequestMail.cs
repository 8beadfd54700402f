/// <summary>
/// Request mail response carrying an integer point value.
/// </summary>
public class ResSendRequestMail : ResBase
{
    public int point;
}
