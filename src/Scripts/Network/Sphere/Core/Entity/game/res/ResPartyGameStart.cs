/*
 * Party game start response with a game token, tips, cooldowns, boost items and currency.
 */
using System.Collections.Generic;

public class ResPartyGameStart : ResBase
{
    public string gameToken;
    public string gameTips;
    public List<LRCooltime> cools;
    public List<LRBoostItem> boosts;
    public LRCurrency currency;
}
