/// <summary>
/// Chapter reward request naming the chapter ID to claim.
/// </summary>
public class ReqGetChapterReward : ReqBase
{
    public int chapterId;
}
