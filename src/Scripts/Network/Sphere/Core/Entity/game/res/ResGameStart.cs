/// <summary>
/// Game start response carrying the game token, tips, cooldowns, boost items and updated currency.
/// </summary>
public class ResGameStart : ResBase
{
    public string gameToken;

    public string gameTips;

    public System.Collections.Generic.List<LRCooltime> cools;

    public System.Collections.Generic.List<LRBoostItem> boosts;
    public LRCurrency currency;
}
