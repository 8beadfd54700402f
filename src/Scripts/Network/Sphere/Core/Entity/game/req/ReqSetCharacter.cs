/// <summary>
/// Request setting runner, second and third character slot integers.
/// </summary>
public class ReqSetCharacter : ReqBase
{
    public int runner;

    public int second;

    public int third;
}
