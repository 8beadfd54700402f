// Fields every request carries: who calls (mid, memberNo, server), the session, and the client's locale and platform.
public class ReqBase
{
	public string mid;
	public string sessionToken;
	public string memberNo;
	public int serverID;
	public string accessToken;
	public string countryCode;
	public string acceptLanguage;
	public OsType osType;
	public string cointype;
	public string cpid;
	// only game-result calls carry it (the token /api/.../start handed out)
	public string gameToken;

	public virtual void CreateReqBase(string userKey, string sessionToken = "", string memberNo = "", int serverId = 0, string accessToken = "", string country = "", string languageCode = "")
	{
		this.mid = userKey;
		this.sessionToken = sessionToken;
		this.memberNo = memberNo;
		this.serverID = serverId;
		this.accessToken = accessToken;
		this.countryCode = country;
		this.acceptLanguage = languageCode;
		this.osType = OsType.ANDROID;
	}

	public void CreateReqBase(string userKey, string sessionToken, string memberNo, int serverId, string gameToken, string accessToken, string countryCode, string languageCode)
	{
		CreateReqBase(userKey, sessionToken, memberNo, serverId, accessToken, countryCode, languageCode);
		this.gameToken = gameToken;
	}
}
