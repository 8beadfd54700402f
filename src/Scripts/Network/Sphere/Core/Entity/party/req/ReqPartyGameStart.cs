/*
 * Party game start request with party and message keys, a runner, items and a theme.
 */
using System.Collections.Generic;

public class ReqPartyGameStart : ReqBase
{
    public string partyKey;
	public string msgKey;
    public int runner;
    public List<int> itemId;
    public int themeId;
}
