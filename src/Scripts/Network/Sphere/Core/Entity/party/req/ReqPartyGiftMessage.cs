/*
 * Party gift message request listing member identifiers as strings.
 */
using System.Collections.Generic;

public class ReqPartyGiftMessage : ReqBase
{
	public List<string> members;
}
