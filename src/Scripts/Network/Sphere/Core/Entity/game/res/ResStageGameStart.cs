/*
 * Stage start response with a game token, tips, a float rps, cooldowns, a point, boosts and
 * currency.
 */
using System.Collections.Generic;

public class ResStageGameStart : ResBase
{
    public string gameToken;

    public string gameTips;

    public float rps;

    public List<LRCooltime> cools;

    public int point;

    public List<LRBoostItem> boosts;
    public LRCurrency currency;
}
