/// <summary>
/// Response to opening a chapter, returning the chapter object.
/// </summary>
public class ResOpenChapter : ResBase
{
    public LRChapter chap;
}
