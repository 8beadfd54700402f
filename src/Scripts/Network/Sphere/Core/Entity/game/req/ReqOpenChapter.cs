/// <summary>
/// Request extending ReqBase that carries one chapter ID integer.
/// </summary>
public class ReqOpenChapter : ReqBase
{
    public int chapterId;
}
