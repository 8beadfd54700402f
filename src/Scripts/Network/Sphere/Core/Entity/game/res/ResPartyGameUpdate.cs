/*
 * Party game update result with currency, cooldowns, coin contribution and gain, contribution
 * rate, gift points and a ticket.
 */
using System.Collections.Generic;

public class ResPartyGameUpdate : ResBase
{
    public LRCurrency currency;
    public List<LRCooltime> cools;
    public int contributeCoin;
    public int gainCoin;
    public int contributeRate;
    public int giftPoint;
    public LRTicket ticket;
}
