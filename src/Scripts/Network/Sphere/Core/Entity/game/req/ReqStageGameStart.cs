/*
 * Stage start request with chapter and stage IDs, item IDs, and an already flag.
 */
using System.Collections.Generic;

public class ReqStageGameStart : ReqBase
{
    public int chapterId;

    public int stageId;

    public List<int> itemIds;

    public bool already;
}
