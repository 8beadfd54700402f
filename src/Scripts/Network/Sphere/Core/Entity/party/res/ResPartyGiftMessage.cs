/*
 * Party gift message response returning a list of mids strings.
 */
using System.Collections.Generic;

public class ResPartyGiftMessage : ResBase
{
	public List<string> mids;
}
