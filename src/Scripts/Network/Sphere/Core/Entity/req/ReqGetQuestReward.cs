/*
 * Quest reward request listing the IDs of completed quests to claim.
 */
using System.Collections.Generic;

public class ReqGetQuestReward : ReqBase
{
    public List<int> completeQuestIds;
}
