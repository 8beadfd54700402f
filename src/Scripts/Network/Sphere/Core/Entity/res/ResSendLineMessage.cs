/// <summary>
/// Message send response carrying an integer point value.
/// </summary>
public class ResSendLineMessage : ResBase
{
    public int point;
}
