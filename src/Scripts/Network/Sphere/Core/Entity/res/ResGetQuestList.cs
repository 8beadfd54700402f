/*
 * Quest list response wrapping the list of LRQuest entries.
 */
using System.Collections.Generic;

public class ResGetQuestList : ResBase
{
    public List<LRQuest> questList;
}
