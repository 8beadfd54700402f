/*
 * Event reward response listing rewards plus the updated action event.
 */
using System.Collections.Generic;

public class ResGetEventReward : ResBase
{
    public List<LRReward> rewards;

    public LRActionEvent evt;
}
