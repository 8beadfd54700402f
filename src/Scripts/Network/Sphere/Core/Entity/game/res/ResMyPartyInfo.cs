/*
 * Party self-info response with my entry, currency and a cooldown list.
 */
using System.Collections.Generic;

public class ResMyPartyInfo : ResBase
{
	public LRPartyMyInfo me;
	public LRCurrency currency;
	public List<LRCooltime> cools;
}
