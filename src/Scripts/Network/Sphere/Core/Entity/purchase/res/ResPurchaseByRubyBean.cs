/*
 * Extends the ruby purchase response with a list of cooldown entries.
 */
using System.Collections.Generic;

public class ResPurchaseByRubyBean : ResPurchaseByRuby
{
    public List<LRCooltime> cools;
}
