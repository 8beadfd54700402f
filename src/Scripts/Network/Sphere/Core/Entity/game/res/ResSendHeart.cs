/// <summary>
/// Heart-sending response with registration time, added and total points, and today's send count.
/// </summary>
public class ResSendHeart : ResBase
{
    public long registTime;
    public int addPoint;
    public int totalPoint;
    public int todaySendHeart;

    private int heartCooltime;
}
