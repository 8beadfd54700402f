/*
 * Party game update request holding a game token, party and message keys, a runner and the integer
 * lists egc and regc, plus two setup helpers.
 */
using System.Collections.Generic;

public class ReqPartyGameUpdate : ReqBase
{
    public string gameToken;
	public string partyKey;
	public string msgKey;
    public int runner;
    public List<int> egc;
    public List<int> regc;

    /// <summary>
    /// Unlike the base builder's argument order, gameToken comes between serverId and accessToken,
    /// so positional calls must place it there; it is stored after the base fields are set.
    /// </summary>
    public void CreateReqBase(string userKey, string sessionToken = "", string memberNo = "", int serverId = 0, string gameToken = "", string accessToken = "", string countryCode = "", string languageCode = "")
    {
        base.CreateReqBase(userKey, sessionToken, memberNo, serverId, accessToken, countryCode, languageCode);
        this.gameToken = gameToken;
    }

    public void CreateReqLineBase(string mid, string name, string countryCode, string acceptLanguage, string verifyToken, string accessToken)
    {
        this.mid = mid;
        this.countryCode = countryCode;
        this.accessToken = accessToken;
    }
}
